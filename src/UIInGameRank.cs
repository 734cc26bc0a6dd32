/*
 * Writes one leaderboard row: label 0 holds the rank, label 1 the name and label 2 the score.
 */
using UnityEngine;

public class UIInGameRank : MonoBehaviour {

    public UILabel[] label;

	void Start () {
	
	}

    public void SetNameAndScore(string name, int score) {
        label[1].text = name;
        label[2].text = string.Empty + score;
    }

    public void SetRank(int rank) {
        label[0].text = string.Empty + rank;
    }
}
