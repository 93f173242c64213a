/*
 * Counts treats on a text label and records the cause of death. Gameover keeps this object alive
 * while loading scene 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Score : MonoBehaviour {

    public int value;
    public Deaths death;
    public enum Deaths {SHIP_DESTROYED, CREW_DEAD}
    public TextMesh text;
	
    public void Award()
    {
        value += 1;
        text.text = value + " Treats";
    }

    public void Gameover(Deaths reason) {
        death = reason;
        DontDestroyOnLoad(gameObject);
        SceneManager.LoadScene(3);
        transform.position = Vector2.zero;
    }
}
