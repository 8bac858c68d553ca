/*
 * Checks internet reachability by requesting a fixed web page and stores the result in checkNet
 * for other code to read through the static current.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TestNetWorkConnect : MonoBehaviour
{
    public static TestNetWorkConnect current;
    /// <summary>
    /// Stays false until a request finishes without error.
    /// </summary>
    public bool checkNet = false;
    // Start is called before the first frame update
    void Start()
    {
        current = this;
        TestConnection();
    }

    public void TestConnection()
    {
        // Each call starts a new request; an error result sets checkNet back to false.
        StartCoroutine(checkInternetConnection());
    }

    IEnumerator checkInternetConnection()
    {
        WWW www = new WWW("https://www.google.com.vn");
        yield return www;
        if (www.error != null)
        {
            checkNet = false;
        }
        else
        {
            checkNet = true;
        }
    }
}
