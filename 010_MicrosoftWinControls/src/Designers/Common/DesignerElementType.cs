/*
 * Five designer element kinds, numbered from Label (0) to FieldQRCode (4).
 */
namespace Microsoft.WinControls.Designers.Common
{
    public enum DesignerElementType
    {
        Label,
        //静态图像
        Picture,
        FieldLabel,
        FieldBarCode,
        FieldQRCode
    }
}
