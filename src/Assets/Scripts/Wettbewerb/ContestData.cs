using System;
using System.Linq;
using UnityEngine;

/*! \file 
 */
/*! \brief The contest: the player's entry data (kept to prefill the form), whether the player may and did
 * take part, the draw dates ahead, and the state of sending an entry.
 * */
public class ContestData {

    /*! \brief States of sending an entry.
     */
    public enum ContestState {
        IDLE,
        SENDING,
        SENT_OK,
        INVALID_FORMDATA,
        CONNECTION_FAILED
    }

    /*! \brief The state of the last entry sent.
     */
    public static ContestState State = ContestState.IDLE;

    public static string name { get { return PlayerPrefs.GetString("CONTEST_NAME", ""); } set { PlayerPrefs.SetString("CONTEST_NAME", value); } }
    public static string firstname { get { return PlayerPrefs.GetString("CONTEST_FIRSTNAME", ""); } set { PlayerPrefs.SetString("CONTEST_FIRSTNAME", value); } }
    public static string birthday { get { return PlayerPrefs.GetString("CONTEST_BIRTHDAY", ""); } set { PlayerPrefs.SetString("CONTEST_BIRTHDAY", value); } }
    public static string email { get { return PlayerPrefs.GetString("CONTEST_EMAIL", ""); } set { PlayerPrefs.SetString("CONTEST_EMAIL", value); } }

    /*! \brief Set when the game's end sequence has been confirmed.
     */
    public static bool CanParticipate {
        get { return PlayerPrefs.GetInt("CONTEST_CAN_PARTICIPATE", 0) == 1; }
        set { PlayerPrefs.SetInt("CONTEST_CAN_PARTICIPATE", value ? 1 : 0); }
    }

    /*! \brief Set when an entry has been sent.
     */
    public static bool Participated {
        get { return PlayerPrefs.GetInt("CONTEST_PARTICIPATED", 0) == 1; }
        set { PlayerPrefs.SetInt("CONTEST_PARTICIPATED", value ? 1 : 0); }
    }

    /*! \brief No draw date lies ahead.
     */
    public static bool ContestOver {
        get { return NumberOfPendingContests == 0; }
    }

    /*! \brief The number of draw dates that lie ahead.
     */
    public static int NumberOfPendingContests {
        get { return BrararixData.WettbewerbDates.Count(date => date > DateTime.Now); }
    }
}
