/*
 * Holds one milestone: the progress value that triggers it, its money bonus, and four display
 * texts. The texts are looked up through BFLocalization once, when the milestone is built.
 */
using UnityEngine;

public class GameMilestone
{
    public int AtProgress = 0;
    public int SuccessMoneyBonus = 0;
	
	public string Name;
	public string ShortText;
    public string SuccessText;
	public string ClaimedText;
	
    public GameMilestone(int progress, int bonusMoney, 
                         string nameKey, string shortTextKey, string successTextKey, string claimedTextKey)
    {
		AtProgress = progress;
		SuccessMoneyBonus = bonusMoney;
		
		// Only the looked-up strings are stored, not the keys.
		Name = BFLocalization.GetText(nameKey);
		ShortText = BFLocalization.GetText(shortTextKey);
		SuccessText = BFLocalization.GetText(successTextKey);
		ClaimedText = BFLocalization.GetText(claimedTextKey);
    }
}
