/// <summary>
/// Higher values draw above lower ones; getLayer orders layer objects by these values.
/// </summary>
public class PanelLayer
{
	public PanelLayer ()
	{
	}
	
	public static int SceneBack=10;		/** 背景 */
	public static int Scene=100;		/** 场景 */
	public static int Scene1=110;		/** 场景1 */
	public static int Scene2=120;		/** 场景2 */
	public static int Scene3=130;		/** 场景3 */
	public static int Scene4=140;		/** 场景4 */
	public static int Scene5=150;		/** 场景5 */
	public static int Menu1=160;		/** 菜单1 */
	public static int Menu2=170;		/** 菜单2 */
	public static int POPUP_1 =200;		/** 弹出框 */
	public static int POPUP_2 =300;		/** 弹出框2 */
	public static int POPUP_3 =400;		/** 弹出框3 */
	public static int POPUP_4 =500;		/** 弹出框4 */
	public static int Battle = 550;		/** 战斗 */
	/// <summary>
	/// Hover tips are drawn on this layer, above every popup layer.
	/// </summary>
	public static int Tip=600;		/** 信息层 */
	public static int Effect=700;		/** 特效层 */
	public static int Alert=750; 		/** 警告框 */
	public static int wait = 800;		/** 等待层 */
	public static int Mesg=850;		/** 提示信息层 */
	public static int NewPlayer = 900; /** 新手 */
	public static int QuitGame = 950;
}
