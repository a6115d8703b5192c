namespace EVMETOR.Renbenor.Client.POS { public class TouchScreenBll{} public class SysMsgBll{} public class FrmDoubleDisplay{} public class FrmScreen{} }
