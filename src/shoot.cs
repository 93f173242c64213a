/*
 * Loops forever from Start. It enables each beam's MeshRenderer 0.1 seconds apart, holds for 1
 * second, then disables them in the same order. With 3 beams one cycle takes 1.6 seconds. Every
 * beam needs a MeshRenderer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class shoot : MonoBehaviour {

    public GameObject[] beams;
    

    // Use this for initialization
    void Start()
    {

        StartCoroutine(shooting());
    }
    IEnumerator shooting()
    {     
        while (true)
        {
            for (int i = 0; i < beams.Length; ++i)
            {
                beams[i].GetComponent<MeshRenderer>().enabled = true;
                yield return new WaitForSeconds(0.1f);
            }
            yield return new WaitForSeconds(1);
            for (int i = 0; i < beams.Length; ++i)
            {
                beams[i].GetComponent<MeshRenderer>().enabled = false;
                yield return new WaitForSeconds(0.1f);
            }
        }
    }
    // Update is called once per frame
    void Update () {
        
    }
}
