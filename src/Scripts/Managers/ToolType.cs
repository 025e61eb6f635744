/*! \file 
 */
/*! \brief The kinds of tools; the first four index AudioManager's tool sounds.
 * */
public enum ToolType {
    Pick,
    PowerDrill,
    Explosive,
    TBM,
    ProgressBoost,
    Cheat,
    Geologist,
    Normal
}
