/*
 * Builds the results screen in Start: it shows kills, deaths and time from StageLooker and
 * TimeManager, picks one rank object, then zeroes the kill and death counters for the next run.
 * When Breaker.BOOM is set, BE and noE are shown instead of a rank.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
    private double scoreEnemy;
    private int score;
    private int timeScore;
    public GameObject BE;
    public GameObject S;
    public GameObject A;
    public GameObject B;
    public GameObject C;
    public GameObject noE;
    public Text kill_T;
    public Text death_T;
    public Text Time_T;
    // Start is called before the first frame update
    void Start()
    {
        // Display runs before scoring, because IfScore doubles the death count and the screen must
        // show the raw number.
        Hyouji();
        IfScore();
        StageLooker.kill = 0;
        StageLooker.death = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }
    private void Hyouji()
    {
        if (Breaker.BOOM)
        {
            noE.SetActive(true);
        }
        kill_T.text = StageLooker.kill.ToString();
        death_T.text = StageLooker.death.ToString();
        Time_T.text = TimeManager.minute.ToString("00") + ":" + ((int)TimeManager.seconds).ToString("00");
    }
    private void IfScore()
    {
        // Whole minutes pick a time bonus: under 3 gives 10, 3 gives 7, 4 gives 6, 5 to 6 give 5,
        // 7 to 9 give 1, 10 to 11 give -5, and 12 or more give -10.
        if (TimeManager.minute >= 12)
        {
            timeScore = -10;
        }
        else if (TimeManager.minute >= 10)
        {
            timeScore = -5;
        }
        else if (TimeManager.minute >= 7)
        {
            timeScore = 1;
        }
        else if (TimeManager.minute >= 5)
        {
            timeScore = 5;
        }
        else if (TimeManager.minute >= 4)
        {
            timeScore = 6;
        }
        else if(TimeManager.minute >= 3)
        {
            timeScore = 7;
        }
        else
        {
            timeScore = 10;
        }
        StageLooker.death *= 2;
        // Example: 4 minutes, 30 kills and 3 deaths give 6 + 30 - 6 = 30, rank A.
        score = timeScore + StageLooker.kill - StageLooker.death;
        if (Breaker.BOOM)
        {
            BE.SetActive(true);
        }
        else if (score >= 45)
        {
            S.SetActive(true);
        }
        else if (score >= 30)
        {
            A.SetActive(true);
        }
        else if (score >= 15)
        {
            B.SetActive(true);
        }
        else
        {
            C.SetActive(true);
        }
    }
}
