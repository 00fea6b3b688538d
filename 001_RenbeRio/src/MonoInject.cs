/*
 * Fills a MonoBehaviour's fields from its child objects when it wakes. Awake caches the transform
 * first and then scans every field of the runtime type by reflection, looks up a child by the
 * field name (or an InspectorName override) under that transform, and assigns the GameObject, the
 * Transform or a component of the field's type. Fields marked NotInjectField are skipped, and
 * fields that find nothing keep their previous value.
 */
using System;
using System.Reflection;

using UnityEngine;
using Object = UnityEngine.Object;

#region 属性

[AttributeUsage(AttributeTargets.Class)]
public class NotInjectClass : System.Attribute
{
    public NotInjectClass()
    {
    }
}

[AttributeUsage(AttributeTargets.Field)]
public class NotInjectField : System.Attribute
{
    public NotInjectField()
    {
    }
}

//取代序列化中的命名，在 panel 中建立的时候 经常因为修改命名要修改脚本
[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
public class InspectorName : System.Attribute
{
    string mInspectorName;
    public InspectorName(string inspectorName)
    {
        mInspectorName = inspectorName;
    }

    public string Name
    {
        get { return mInspectorName; }
    }
}

#endregion

public class MonoInject : MonoBehaviour
{
    public Transform cacheTr;
    public void Awake()
    {
        PreAwake();
        Inject();
    }

    /// <summary>
    /// Must run before Inject, which searches under cacheTr.
    /// </summary>
    public void PreAwake()
    {
        cacheTr = transform;
    }

    public void Inject()
    {
        var t = GetType();
        // Static and non-public fields are included too; the fields come from the runtime type, so
        // a subclass gets its own fields filled.
        var fields = t.GetFields(BindingFlags.Public
                                 | BindingFlags.NonPublic
                                 | BindingFlags.Instance
                                 | BindingFlags.Static);
        for (int i = 0; i < fields.Length; ++i)
        {
            var field = fields[i];
            // Skip setting this field if it has NotInjectField attribute.
            var ignores = field.GetCustomAttributes(typeof(NotInjectField), false);
            if (ignores.Length > 0)
            {
                continue;
            }

            var name = field.Name;
            var atris = field.GetCustomAttributes(typeof(InspectorName), false);
            if (atris.Length > 0)
            {
                name = ((InspectorName)atris[0]).Name;
            }

            var childTr = GameObjectUtil.Search(cacheTr, name);
            if (childTr)
            {
                if (field.FieldType == typeof(GameObject))
                {
                    field.SetValue(this, childTr.gameObject);
                }
                else if (field.FieldType == typeof(Transform))
                {
                    field.SetValue(this, childTr);
                }
                else
                {
                    var children = childTr.GetComponent(field.FieldType);
                    if (children)
                    {
                        field.SetValue(this, children);
                    }
                }
            }
        }
    }
}
