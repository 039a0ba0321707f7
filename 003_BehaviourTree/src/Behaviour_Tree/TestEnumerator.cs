/*
 * Shows nested coroutines: Test3 runs Test1 to its end and then Test2, forwarding each yielded
 * value, the same pattern the tickers use for child nodes. Each test logs three steps, waiting one
 * frame and then three seconds twice.
 */
using System.Collections;
using UnityEngine;

public class TestEnumerator 
{
    public TestEnumerator() 
	{
	}

    public virtual IEnumerator Test1(int i) 
    { 
       Dev.Log.D("Test1 1"); 
	   yield return null;
	   Dev.Log.D("Test1 2");  
		yield return new WaitForSeconds(3);
       Dev.Log.D("Test1 3"); 
		yield return new WaitForSeconds(3);
    }

    public virtual IEnumerator Test2(int i)
    { 
       Dev.Log.D("Test2 1"); 
	   yield return null;
	   Dev.Log.D("Test2 2"); 
		yield return new WaitForSeconds(3);
       Dev.Log.D("Test2 3");
		yield return new WaitForSeconds(3);
    }
    public virtual IEnumerator Test3(MonoBehaviour mb) 
    { 

        IEnumerator test1 = Test1(1);
        IEnumerator test2 = Test2(2);
        while (test1.MoveNext())
            yield return test1.Current;
		while (test2.MoveNext())
            yield return test2.Current;
	
    }
}
