/*
 * Starts loading scene 1 and scene 2 additively on the first frame, holding activation back. A key
 * press after that lets both activate once loading is done.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartGame : MonoBehaviour
{
    private AsyncOperation op;
    private AsyncOperation op1;
    private bool go;


    void Update()
    {
        if (op == null){
            op = SceneManager.LoadSceneAsync(1, LoadSceneMode.Single);
            op1 = SceneManager.LoadSceneAsync(2, LoadSceneMode.Additive);
            op.allowSceneActivation = false;
            op1.allowSceneActivation = false;
        } else if (Input.anyKey){go = true;}
        // Unity stops reporting progress at 0.9 while activation is held back, so this marks a
        // finished load.
        if (go && op.progress == 0.9f) {
            op.allowSceneActivation = true;
            op1.allowSceneActivation = true;
        }
    }
}
