using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hides its object about 2 seconds after it starts updating. Disabling it stops the pending
/// coroutines, so re-enabling it restarts the count.
/// </summary>
public class DestroySatt : MonoBehaviour
{
    public bool issatt;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        issatt = true;
        if (issatt == true)
        {
            StartCoroutine(SattAct());
        }
    }
    IEnumerator SattAct()
    {
        yield return new WaitForSeconds(2);
        this.gameObject.SetActive(false);
        issatt = false;
    }

}
