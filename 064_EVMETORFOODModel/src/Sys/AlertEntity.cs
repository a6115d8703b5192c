namespace EVMETOR.FOOD.Model.Sys
{
    /// <summary>
    /// The same alert row as line A's (033 EVMETOR.Renbenor.Model.Sys.AlertEntity: MenuID,
    /// AlertName, AlertNum), joined by deriving from it so line B's alert lists go to the shared
    /// main-form controls (029 UCOtherFunc).
    /// </summary>
    public class AlertEntity : EVMETOR.Renbenor.Model.Sys.AlertEntity
    {
    }
}
