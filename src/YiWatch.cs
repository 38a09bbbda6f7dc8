/*
 * YiWatch times a using block: the constructor starts a stopwatch, and Dispose stops it and logs,
 * in green, the name, total milliseconds, average per run and run count. TestComponent calls
 * GetComponent for an Image one million times in every Update.
 */
using UnityEngine;
using Mirenor.PaiBloks;

public class YiWatch : System.IDisposable
{
    
    string testName;
    int testCount;
    System.Diagnostics.Stopwatch watch;
    public YiWatch(string name, int count)
    {
        testName = name;
        // A count of zero or less becomes 1, so the average never divides by zero.
        testCount = count > 0 ? count : 1;
        watch = System.Diagnostics.Stopwatch.StartNew();
    }
    #region IDisposable Members
    public void Dispose()
    {
        watch.Stop();
        float ms = watch.ElapsedMilliseconds;
        // The average is total over count; 500 ms over 1000 runs logs 0.5.
        Debug.Log(string.Format(StringHelper.ColorFormat("test name：{0}   total used time：{1}   once used time：{2}    test count：{3}", Color.green), testName, ms, ms / testCount, testCount));
    }
    #endregion
}

public class TestComponent: MonoBehaviour
{
    int mTestCount = 1000000;

    void Update()
    {
        for (int i = 0; i < mTestCount; i++)
        {
            this.GetComponent<UnityEngine.UI.Image>();
        }
    }

    void OnGUI()
    {
        if (GUI.Button(new Rect(100, 100, 100, 100), "GetComponent"))
        {
            
        }
    }
}
