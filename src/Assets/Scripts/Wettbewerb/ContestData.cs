using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Net.Mail;
using System.Threading.Tasks;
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

    /*! \brief Checks the form's fields and, if they are valid, posts the entry to the contest server on a background task.
     * \param[in] formular the entry form with its four fields
     */
    public void Send(TeilnahmeFormular formular) {
        string[] fields = { formular.nameField.text, formular.firstnameField.text, formular.birthdayField.text, formular.emailField.text };
        DateTime date;
        MailAddress address;
        if (fields.Any(string.IsNullOrWhiteSpace)
            || !DateTime.TryParseExact(fields[2].Trim(), new[] { "d.M.yyyy", "yyyy-M-d" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
            || !MailAddress.TryCreate(fields[3].Trim(), out address) || address.Address != fields[3].Trim()) {
            State = ContestState.INVALID_FORMDATA;
            return;
        }
        // the contest server's URL; without it no entry can be sent
        string url = Environment.GetEnvironmentVariable("BRARARIX_CONTEST_URL");
        if (string.IsNullOrEmpty(url)) {
            State = ContestState.CONNECTION_FAILED;
            return;
        }
        State = ContestState.SENDING;
        var entry = new FormUrlEncodedContent(new Dictionary<string, string> {
            { "name", fields[0].Trim() }, { "firstname", fields[1].Trim() }, { "birthday", date.ToString("yyyy-MM-dd") }, { "email", address.Address } });
        Task<bool> post = Task.Run(async () => {
            try {
                using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(15) }) {
                    return (await client.PostAsync(url, entry)).IsSuccessStatusCode;
                }
            } catch (Exception) {
                return false;
            }
        });
        MonoBehaviourSingleton<PanelManager>.Instance.StartCoroutine(AwaitAnswer(post));
    }

    /*! \brief Waits on the main thread for the server's answer (PlayerPrefs belong to the main thread), then sets the state.
     */
    IEnumerator AwaitAnswer(Task<bool> post) {
        yield return new WaitUntil(() => post.IsCompleted);
        if (post.Result) {
            Participated = true;
        }
        State = post.Result ? ContestState.SENT_OK : ContestState.CONNECTION_FAILED;
    }
}
