/// <summary>
/// Boss: AI士兵, 其行为树按玩家状态和等级加权选择反应.
/// </summary>
public class BossSoldierController : AISoldierController
{
}
