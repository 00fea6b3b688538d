// Stand-in for SLua's LuaObject: the base of the generated bindings, with the helpers they call
// to register members, read arguments from the Lua stack and push results. Every binding pushes
// a success flag first; a false flag with a message is raised as a Lua error on the Lua side.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using KeraLua;
using UnityEngine;

namespace SLua
{
	/// <summary>
	/// Registration, pushes and reads are handed to LuaState's helpers instead of being built on
	/// the Lua stack with raw LuaDLL calls, as SLua's LuaObject does, so the type tables and object
	/// handles behave as that class makes them.
	/// </summary>
	public class LuaObject
	{
		// registration

		public static void getTypeTable(IntPtr l, string t)
		{
			LuaState.get(l).beginType(t);
		}

		public static void addMember(IntPtr l, LuaCSFunction func)
		{
			string name = func.Method.Name;
			bool isStatic = name.EndsWith("_s");
			if (isStatic)
			{
				name = name.Substring(0, name.Length - 2);
			}
			LuaState.get(l).addMethod(name, func, isStatic);
		}

		public static void addMember(IntPtr l, string name, LuaCSFunction get, LuaCSFunction set, bool instance)
		{
			LuaState.get(l).addProperty(name, get, set, instance);
		}

		public static void createTypeMetatable(IntPtr l, LuaCSFunction con, Type self)
		{
			createTypeMetatable(l, con, self, null);
		}

		public static void createTypeMetatable(IntPtr l, LuaCSFunction con, Type self, Type parent)
		{
			LuaState.get(l).endType(con, self, parent);
		}

		// results

		public static int error(IntPtr l, Exception e)
		{
			Lua L = Lua.FromIntPtr(l);
			L.PushBoolean(false);
			L.PushString(e.ToString());
			return 2;
		}

		public static int error(IntPtr l, string err)
		{
			Lua L = Lua.FromIntPtr(l);
			L.PushBoolean(false);
			L.PushString(err);
			return 2;
		}

		public static void pushEnum(IntPtr l, int e)
		{
			Lua.FromIntPtr(l).PushInteger(e);
		}

		public static void pushValue(IntPtr l, bool b)
		{
			Lua.FromIntPtr(l).PushBoolean(b);
		}

		public static void pushValue(IntPtr l, byte v)
		{
			Lua.FromIntPtr(l).PushInteger(v);
		}

		public static void pushValue(IntPtr l, short v)
		{
			Lua.FromIntPtr(l).PushInteger(v);
		}

		public static void pushValue(IntPtr l, ushort v)
		{
			Lua.FromIntPtr(l).PushInteger(v);
		}

		public static void pushValue(IntPtr l, int v)
		{
			Lua.FromIntPtr(l).PushInteger(v);
		}

		public static void pushValue(IntPtr l, uint v)
		{
			Lua.FromIntPtr(l).PushInteger(v);
		}

		public static void pushValue(IntPtr l, long v)
		{
			Lua.FromIntPtr(l).PushInteger(v);
		}

		public static void pushValue(IntPtr l, float v)
		{
			Lua.FromIntPtr(l).PushNumber(v);
		}

		public static void pushValue(IntPtr l, double v)
		{
			Lua.FromIntPtr(l).PushNumber(v);
		}

		public static void pushValue(IntPtr l, string s)
		{
			Lua.FromIntPtr(l).PushString(s);
		}

		public static void pushValue(IntPtr l, Array a)
		{
			Lua L = Lua.FromIntPtr(l);
			if (a == null)
			{
				L.PushNil();
				return;
			}
			LuaState.get(l).pushArray(L, a);
		}

		public static void pushValue(IntPtr l, Vector2 v)
		{
			pushValue(l, (object)v);
		}

		public static void pushValue(IntPtr l, Quaternion q)
		{
			pushValue(l, (object)q);
		}

		public static void pushValue(IntPtr l, Color c)
		{
			pushValue(l, (object)c);
		}

		// An engine object goes as an object: its conversion to bool would pick the bool overload.
		public static void pushValue(IntPtr l, UnityEngine.Object o)
		{
			pushValue(l, (object)o);
		}

		public static void pushValue(IntPtr l, object o)
		{
			LuaState.get(l).pushVar(Lua.FromIntPtr(l), o);
		}

		// arguments

		public static object checkSelf(IntPtr l)
		{
			Lua L = Lua.FromIntPtr(l);
			LuaState state = LuaState.get(l);
			if (state.isObject(L, 1))
			{
				object o = state.objectAt(L, 1);
				if (o != null)
				{
					return o;
				}
			}
			throw new LuaException("arg 1 expect self, but get " + L.TypeName(L.Type(1)));
		}

		static Exception badArg(Lua L, int p, string expected)
		{
			return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", p, expected, L.TypeName(L.Type(p))));
		}

		static double checkNumber(Lua L, int p)
		{
			if (!L.IsNumber(p))
			{
				throw badArg(L, p, "number");
			}
			return L.ToNumber(p);
		}

		public static bool checkType(IntPtr l, int p, out bool v)
		{
			v = Lua.FromIntPtr(l).ToBoolean(p);
			return true;
		}

		public static bool checkType(IntPtr l, int p, out byte v)
		{
			v = (byte)LuaDLL.luaL_checkinteger(l, p);
			return true;
		}

		public static bool checkType(IntPtr l, int p, out short v)
		{
			v = (short)LuaDLL.luaL_checkinteger(l, p);
			return true;
		}

		public static bool checkType(IntPtr l, int p, out ushort v)
		{
			v = (ushort)LuaDLL.luaL_checkinteger(l, p);
			return true;
		}

		public static bool checkType(IntPtr l, int p, out int v)
		{
			v = LuaDLL.luaL_checkinteger(l, p);
			return true;
		}

		public static bool checkType(IntPtr l, int p, out uint v)
		{
			Lua L = Lua.FromIntPtr(l);
			long? x = L.IsNumber(p) ? L.ToIntegerX(p) : null;
			if (!x.HasValue)
			{
				throw badArg(L, p, "integer");
			}
			v = (uint)x.Value;
			return true;
		}

		public static bool checkType(IntPtr l, int p, out long v)
		{
			Lua L = Lua.FromIntPtr(l);
			long? x = L.IsNumber(p) ? L.ToIntegerX(p) : null;
			if (!x.HasValue)
			{
				throw badArg(L, p, "integer");
			}
			v = x.Value;
			return true;
		}

		public static bool checkType(IntPtr l, int p, out float v)
		{
			v = (float)checkNumber(Lua.FromIntPtr(l), p);
			return true;
		}

		public static bool checkType(IntPtr l, int p, out double v)
		{
			v = checkNumber(Lua.FromIntPtr(l), p);
			return true;
		}

		public static bool checkType(IntPtr l, int p, out string v)
		{
			Lua L = Lua.FromIntPtr(l);
			LuaType t = L.Type(p);
			if (t == LuaType.Nil || t == LuaType.None)
			{
				v = null;
				return true;
			}
			if (t == LuaType.String || t == LuaType.Number)
			{
				v = L.ToString(p, false);
				return true;
			}
			LuaState state = LuaState.get(l);
			if (state.isObject(L, p) && state.objectAt(L, p) is string)
			{
				v = (string)state.objectAt(L, p);
				return true;
			}
			throw badArg(L, p, "string");
		}

		public static bool checkType(IntPtr l, int p, out Vector2 v)
		{
			v = (Vector2)checkUnityValue(l, p, typeof(Vector2));
			return true;
		}

		public static bool checkType(IntPtr l, int p, out Quaternion q)
		{
			q = (Quaternion)checkUnityValue(l, p, typeof(Quaternion));
			return true;
		}

		public static bool checkType(IntPtr l, int p, out Color c)
		{
			c = (Color)checkUnityValue(l, p, typeof(Color));
			return true;
		}

		// a Vector2 {x, y}, Quaternion {x, y, z, w} or Color {r, g, b, a} table, or the boxed value itself
		static object checkUnityValue(IntPtr l, int p, Type t)
		{
			Lua L = Lua.FromIntPtr(l);
			LuaState state = LuaState.get(l);
			if (state.isObject(L, p) && t.IsInstanceOfType(state.objectAt(L, p)))
			{
				return state.objectAt(L, p);
			}
			object v = tableValue(L, p, t);
			if (v == null)
			{
				throw badArg(L, p, t.Name);
			}
			return v;
		}

		static object tableValue(Lua L, int p, Type t)
		{
			if (t == typeof(Vector2))
			{
				float[] f = new float[2];
				return LuaState.readFields(L, p, new[] { "x", "y" }, f) ? (object)new Vector2(f[0], f[1]) : null;
			}
			if (t == typeof(Quaternion))
			{
				float[] f = new float[4];
				return LuaState.readFields(L, p, new[] { "x", "y", "z", "w" }, f) ? (object)new Quaternion(f[0], f[1], f[2], f[3]) : null;
			}
			if (t == typeof(Color))
			{
				float[] f = new float[4];
				return LuaState.readFields(L, p, new[] { "r", "g", "b", "a" }, f) ? (object)new Color(f[0], f[1], f[2], f[3]) : null;
			}
			return null;
		}

		public static bool checkType<T>(IntPtr l, int p, out T o)
		{
			Lua L = Lua.FromIntPtr(l);
			object v = LuaState.get(l).toObject(L, p);
			o = (T)convert(v, typeof(T), L, p);
			return true;
		}

		public static bool checkValueType<T>(IntPtr l, int p, out T v)
		{
			Lua L = Lua.FromIntPtr(l);
			object o = LuaState.get(l).toObject(L, p);
			if (o == null && typeof(T).IsValueType)
			{
				throw badArg(L, p, typeof(T).Name);
			}
			if (typeof(T) == typeof(byte[]) && o is string)
			{
				o = L.ToBuffer(p, false);
			}
			v = (T)convert(o, typeof(T), L, p);
			return true;
		}

		public static bool checkEnum<T>(IntPtr l, int p, out T o)
		{
			Lua L = Lua.FromIntPtr(l);
			LuaState state = LuaState.get(l);
			if (state.isObject(L, p) && state.objectAt(L, p) is T)
			{
				o = (T)state.objectAt(L, p);
				return true;
			}
			o = (T)Enum.ToObject(typeof(T), LuaDLL.luaL_checkinteger(l, p));
			return true;
		}

		public static bool checkArray<T>(IntPtr l, int p, out T[] ta)
		{
			Lua L = Lua.FromIntPtr(l);
			LuaState state = LuaState.get(l);
			LuaType t = L.Type(p);
			if (t == LuaType.Nil || t == LuaType.None)
			{
				ta = null;
				return true;
			}
			if (t == LuaType.Table)
			{
				int n = (int)L.Length(p);
				ta = new T[n];
				for (int i = 0; i < n; i++)
				{
					L.RawGetInteger(p, i + 1);
					ta[i] = (T)convert(state.toObject(L, -1), typeof(T), L, p);
					L.Pop(1);
				}
				return true;
			}
			if (state.isObject(L, p) && state.objectAt(L, p) is T[])
			{
				ta = (T[])state.objectAt(L, p);
				return true;
			}
			throw badArg(L, p, typeof(T).Name + "[]");
		}

		// An overload's test: the arguments from `from` on are exactly as many as t and each can be read as its type.
		public static bool matchType(IntPtr l, int total, int from, params Type[] t)
		{
			if (total - from + 1 != t.Length)
			{
				return false;
			}
			Lua L = Lua.FromIntPtr(l);
			LuaState state = LuaState.get(l);
			for (int i = 0; i < t.Length; i++)
			{
				if (!matchType(L, state, from + i, t[i]))
				{
					return false;
				}
			}
			return true;
		}

		static bool matchType(Lua L, LuaState state, int p, Type t)
		{
			switch (L.Type(p))
			{
				case LuaType.Nil:
				case LuaType.None:
					return !t.IsValueType || Nullable.GetUnderlyingType(t) != null;
				case LuaType.Number:
					return t.IsPrimitive && t != typeof(bool) || t.IsEnum || t == typeof(object);
				case LuaType.String:
					return t == typeof(string) || t == typeof(byte[]) || t == typeof(object);
				case LuaType.Boolean:
					return t == typeof(bool) || t == typeof(object);
				case LuaType.Function:
					return typeof(Delegate).IsAssignableFrom(t) || t == typeof(LuaFunction) || t == typeof(object);
				case LuaType.Table:
					return t.IsArray || t == typeof(LuaTable) || t == typeof(Vector2) || t == typeof(Quaternion) || t == typeof(Color) || t == typeof(object);
				case LuaType.UserData:
					return state.isObject(L, p) && t.IsInstanceOfType(state.objectAt(L, p));
			}
			return false;
		}

		// Returns 0 for a plain assignment (a function or nil), 1 for {"+=", f} and 2 for {"-=", f}.
		public static int checkDelegate<T>(IntPtr l, int p, out T ua)
		{
			Lua L = Lua.FromIntPtr(l);
			LuaState state = LuaState.get(l);
			int op = 0;
			int fp = p;
			LuaType t = L.Type(p);
			if (t == LuaType.Nil || t == LuaType.None)
			{
				ua = default(T);
				return 0;
			}
			if (state.isObject(L, p) && state.objectAt(L, p) is T)
			{
				ua = (T)state.objectAt(L, p);
				return 0;
			}
			if (t == LuaType.Table)
			{
				L.RawGetInteger(p, 1);
				string s = L.ToString(-1, false);
				L.Pop(1);
				if (s == "+=")
				{
					op = 1;
				}
				else if (s == "-=")
				{
					op = 2;
				}
				else
				{
					throw badArg(L, p, "{\"+=\" or \"-=\", function}");
				}
				L.RawGetInteger(p, 2);
				fp = L.GetTop();
			}
			if (L.Type(fp) != LuaType.Function)
			{
				throw badArg(L, p, "function");
			}
			KeyValuePair<Type, IntPtr> key = new KeyValuePair<Type, IntPtr>(typeof(T), L.ToPointer(fp));
			Delegate d;
			if (!state.delegateCache.TryGetValue(key, out d))
			{
				LuaFunction f = (LuaFunction)state.toObject(L, fp);
				d = makeDelegate(typeof(T), f);
				state.delegateCache[key] = d;
			}
			if (fp != p)
			{
				L.Pop(1);
			}
			ua = (T)(object)d;
			return op;
		}

		/// <summary>
		/// Any delegate type is built here at run time from an expression tree that calls callArgs
		/// with the boxed arguments, whereas SLua calls the bridging delegate its code generator
		/// wrote ahead of time for each delegate type.
		/// </summary>
		static Delegate makeDelegate(Type t, LuaFunction f)
		{
			MethodInfo invoke = t.GetMethod("Invoke");
			ParameterInfo[] pis = invoke.GetParameters();
			ParameterExpression[] ps = new ParameterExpression[pis.Length];
			Expression[] boxed = new Expression[pis.Length];
			for (int i = 0; i < pis.Length; i++)
			{
				ps[i] = Expression.Parameter(pis[i].ParameterType, pis[i].Name);
				boxed[i] = Expression.Convert(ps[i], typeof(object));
			}
			MethodInfo callArgs = typeof(LuaFunction).GetMethod("callArgs", BindingFlags.Instance | BindingFlags.NonPublic);
			Expression body = Expression.Call(Expression.Constant(f), callArgs, Expression.NewArrayInit(typeof(object), boxed));
			if (invoke.ReturnType != typeof(void))
			{
				MethodInfo conv = typeof(LuaObject).GetMethod("convertResult", BindingFlags.Static | BindingFlags.NonPublic);
				body = Expression.Convert(Expression.Call(conv, body, Expression.Constant(invoke.ReturnType, typeof(Type))), invoke.ReturnType);
			}
			return Expression.Lambda(t, body, ps).Compile();
		}

		static object convertResult(object v, Type t)
		{
			if (v is object[])
			{
				v = ((object[])v)[0];
			}
			return convert(v, t, null, 0);
		}

		static object convert(object v, Type t, Lua L, int p)
		{
			if (v == null)
			{
				if (t.IsValueType)
				{
					return Activator.CreateInstance(t);
				}
				return null;
			}
			if (t.IsInstanceOfType(v))
			{
				return v;
			}
			if (t.IsEnum && v is double)
			{
				return Enum.ToObject(t, Convert.ToInt64(v));
			}
			if (v is IConvertible && typeof(IConvertible).IsAssignableFrom(t))
			{
				return Convert.ChangeType(v, t);
			}
			if (v is LuaTable && (t == typeof(Vector2) || t == typeof(Quaternion) || t == typeof(Color)))
			{
				LuaTable table = (LuaTable)v;
				Lua tl = table.State.L;
				table.push(tl);
				object value = tableValue(tl, -1, t);
				tl.Pop(1);
				if (value != null)
				{
					return value;
				}
			}
			if (t == typeof(byte[]) && v is ByteArray)
			{
				return ((ByteArray)v).GetData();
			}
			if (L != null)
			{
				throw badArg(L, p, t.Name);
			}
			throw new LuaException(string.Format("can not convert {0} to {1}", v.GetType().Name, t.Name));
		}
	}
}
