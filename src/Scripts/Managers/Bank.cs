using System;
using System.Collections;
using UnityEngine;

/*! \file 
 */
/*! \brief Manages the money earned from progress, boosts and milestones and spent on purchases.
 * */
public class Bank
{    

    /*! \brief Creates the bank with a starting amount and earns from the progress.
 */
    public Bank(Progress progress, int amount){
        Amount = amount;
        progress.ProgressChanged += new Progress.ProgressChangedDelegate(EarnFromProgress);
    }
    

    public enum ChangeType
	{
		Spending,
		EarningProgress,
        EarningBoost,
        EarningMilestone
	}

    /*! \brief Handler for changes of the bank amount.
    * */
    public delegate void BankAmountChangedDelegate(ChangeType changeType);

    /*! \brief Raised when the bank amount has changed.
    * */
    public event BankAmountChangedDelegate BankAmountChanged = delegate {};

           
    /*! \brief The current amount of money.
    */
    public int Amount {get; private set;}

    /*! \brief Whether the sum can be spent.
    */
    public bool CanSpend(int sum){
        return (sum <= Amount);
    }

    /*! \brief Spend the sum if there is enough money.
        * \return Whether the sum was spent.
        */
    public bool Spend(int sum){
        if(CanSpend(sum)){
            Amount -= sum;            
            BankAmountChanged(ChangeType.Spending);
            return true;          
        }
        // no sum spent
        return false;
    }

    /*! \brief Earn money from progress made by a tool.
        * \param[in] toolType the tool that made the progress
        * \param[in] progressEffect the progress made
        * \param[in] isManual whether the tool was used manually
        */
    private void EarnFromProgress(ToolType toolType, int progressEffect, bool isManual){
        if (toolType != ToolType.ProgressBoost && toolType != ToolType.Cheat)
        {
			int factor = toolType == ToolType.Geologist && isManual ? 10 : 1;
            var sum = progressEffect * factor;
            Amount += sum;
            BankAmountChanged(ChangeType.EarningProgress);
        }
    }

    /*! \brief Add the bonus of a lump sum boost and announce it once the game is no longer paused.
        * */
    public IEnumerator ApplyBoost(BankLumpSumBoost boost){
        Amount += boost.BonusSum;
        // make sure that we only change the bank amount after the game started running
        while(MonoBehaviourSingleton<GameManager>.Instance.State == GameManager.GameState.Paused){
            yield return null;
        }
        yield return new WaitForSeconds(1f);
        BankAmountChanged(ChangeType.EarningBoost);
    }

    /*! \brief Add the money reward of a milestone.
        */
    public void EarnFromReward(GameMilestone mile){
        Amount += mile.SuccessMoneyBonus;
        BankAmountChanged(ChangeType.EarningMilestone);
    }


    /*! \brief Set the amount from the cheat menu.
        * */
    public void SetFromCheat(GameCheatMenu cheatMenu, int amount)
	{
		var changeType = amount > Amount ? ChangeType.EarningProgress : ChangeType.Spending;
		Amount = amount;
		BankAmountChanged(changeType);
	}

}
