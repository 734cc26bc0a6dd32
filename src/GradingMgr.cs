/*
 * Keeps a lazily created grading score that is read from PlayerData on construction and written
 * back only when it changes.
 */
using UnityEngine;

public class GradingMgr{

    private static GradingMgr _instance;
    private int _gradingScore;

    private GradingMgr()
    {
        Init();
    }

    public static readonly string Key_GradingScore = "Key_GradingScore";
    public static GradingMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GradingMgr();
            }
            return _instance;
        }
    }

    int realValue{
		get{ return _gradingScore;}
	}

    public int gradingScore {
		get {
			return realValue;
		}
		protected set  {
			if (value != realValue) {
				_gradingScore = value;
				PlayerData.SetInt (Key_GradingScore, _gradingScore);
			}
		}
	}
        
    public void Init()
    {
        _gradingScore = PlayerData.GetInt(Key_GradingScore, 0);
		// The value just loaded equals realValue, so this assignment writes nothing.
		gradingScore = realValue;
    }

    public void AddGradingScore (int addGradingScore) {
        // The read, add and write go through the setter, so any nonzero addition is saved at once;
        // int addition wraps on overflow.
        gradingScore += addGradingScore;
    }
}
