/*
 * New (0) and Modify (1) are the edit modes; Add is another name for New.
 */
namespace EVMETOR.Renbenor.Model 
{
    /// <summary>
    /// 编辑模式
    /// </summary>
     public enum EditMode
     {
         New=0,
         Modify=1,
         Add = New
     }
}
