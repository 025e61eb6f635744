/*! \file 
 */
/*! \brief The kinds of local notifications.
 * */
public enum NotificationType {
    CanBuyTools,
    ToolAvailable,
    CrystalFound,
    GameFinished,
    MilestoneReached
}
