using System;
using static BFLocalization;

/*! \file 
 */
/*! \brief A local notification with its type, delay, title and message.
 * */
public class NotificationItem {

    /*! \brief The type of the notification.
     */
    public NotificationType Type;

 
    /*! \brief The delay as a time span.
    */
    public System.TimeSpan TimespanFromSeconds;

    /*! \brief The delay in seconds. */
    public int Seconds;

    /*! \brief Text key of the title.*/
    public TextKey TitleKey;

    /*! \brief Text key of the message.
    */
    public TextKey MessageKey;

    

    /*! \brief Creates a notification item. */
    public NotificationItem(NotificationType type, int seconds, TextKey titleKey, TextKey msgKey)
    {
        Type = type;
        Seconds = seconds;
        TitleKey = titleKey;
        MessageKey = msgKey;
        // TimespanFromSeconds is computed only here, so later changes to Seconds do not update it.
        SetTimespan(Seconds);
    }

    /*! \brief Priority of the notification by its type; lower is more important.
    */
    public int Priority{
       get{
            // Any type not listed gets 4 and sorts after all listed types.
            switch (Type)
            {
                   case NotificationType.GameFinished: return 0;
				   case NotificationType.MilestoneReached: return 1;
                   case NotificationType.ToolAvailable: return 2;
                   case NotificationType.CrystalFound: return 3;
                   default: return 4;
            }
        }
    }
 
    /*! \brief Set the time span from the seconds.
    */
    private void SetTimespan(int seconds) {
		TimespanFromSeconds = TimeSpan.FromSeconds(seconds);
	}
 
}
