using UnityEngine;

public class dogtreath_giving : ButtonTarget {

    public int biscuits;

    public void AwardBiscuits(int count) {
        biscuits += count;
    }

    public override void DoButtonPressAction() {
        Score score = GameObject.FindGameObjectWithTag("Player").GetComponent<Score>();
        while (biscuits > 0) {
            score.Award();
            biscuits--;
        }
    }
}
