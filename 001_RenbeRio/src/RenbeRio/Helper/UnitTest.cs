/*
 * Debug panel that draws four buttons with IMGUI on every OnGUI pass and runs one helper check
 * when its button is clicked. Each Test_ method draws its own button and returns at once unless
 * that button was pressed in this event.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using RenbeRio.Helper;

namespace RenbeRio.Helper
{ 
public class UnitTest : MonoBehaviour
{
    public GameObject WebImage;

    void OnGUI()
    {
        // The call order here sets the order of the buttons in the layout.
        Test_HelperLog();
        Test_HelperCsv();
        Test_HelperWebImage();
        Test_HelperConfig();
    }

    void Test_HelperLog()
    {
        if (!GUILayout.Button("HelperLog"))
        {
            return;
        }

        for (int i = 0; i < 100; ++i)
        {
            HelperLog.I("Test", "DATA=------------------------------------------------------------------------------------------------------------------------" + i, "Test");
        }
    }

    void Test_HelperCsv()
    {
        if (!GUILayout.Button("HelperCsv"))
        {
            return;
        }

        List<string[]> str = HelperCsv.ReadCSVfile(HelperFile.GetStreamingPath("GameConfig.csv"));
        int index = 1;
        foreach (string[] item in str)
        {
            // Each row is logged as its number and a dash, then every field followed by a colon,
            // e.g. row 1 with fields a and b gives "1-a:b:".
            string i = index + "-";

            foreach (string param in item)
            {
                i += (param + ":");
            }
            Debug.Log(i);
            ++index;
        }
    }

    void Test_HelperWebImage()
    {
        if (!GUILayout.Button("HelperWebImage"))
        {
            return;
        }

        // WebImage has to be assigned in the inspector; this test only activates it.
        WebImage.SetActive(true);
    }

    void Test_HelperConfig()
    {
        if (!GUILayout.Button("HelperConfig"))
        {
            return;
        }

        // Config "Test" is loaded again for each line, and each line logs the value for one key.
        Debug.Log(HelperConfig.Load("Test").GetInt("int"));
        Debug.Log(HelperConfig.Load("Test").GetInts("ints"));
        Debug.Log(HelperConfig.Load("Test").GetFloat("float"));
        Debug.Log(HelperConfig.Load("Test").GetFloats("floats"));
        Debug.Log(HelperConfig.Load("Test").GetString("string"));
        Debug.Log(HelperConfig.Load("Test").GetString("string2", new object[] { "-----" }));
        Debug.Log(HelperConfig.Load("Test").GetStrings("strings"));
        Debug.Log(HelperConfig.Load("Test").GetColor("color"));
    }
}
}
