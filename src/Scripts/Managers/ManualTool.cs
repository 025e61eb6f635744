/*! \file 
 */
/*! \brief A tool that is used manually by the player. */
public class ManualTool: Tool{

    /*! \brief Creates a manual tool.
    * */
    public ManualTool(ToolType toolType, int quantity, int requiredProgress,
        int baseProgressEffect, float baseCooldownSeconds, int basePrice,
        float priceIncreaseRatio, string toolNameTextKey)
        : base(toolType, quantity, requiredProgress, baseProgressEffect,
            baseCooldownSeconds,  basePrice, priceIncreaseRatio, toolNameTextKey){    }


   
    /*! \brief Apply the manual effect of the tool.
    * */
    public void DoManualEffect(){
        if(Quantity==0){
            OnToolEffect(1, true);
        }else{
            OnToolEffect(-1, true);
        }
    }
}
