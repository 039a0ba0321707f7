/*
 * Player input contract that combines message handling and skill use with attack and drag flags,
 * drag deltas and combo triggering.
 */
using Jalrinor.Excel;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Shooter.Messages;
using Jalrinor.Shooter.Skills;
/// <summary>
/// 玩家操作接口
/// </summary>
public interface IInputController : IMessageHandler,ISkillUser
{
    bool Attacking { get; set; }
    bool CanDrag { get; set; }
    /// <summary>
    /// The lowercase name matches Unity's Component.transform, so a MonoBehaviour implementer
    /// satisfies this through its inherited property.
    /// </summary>
    Transform transform { get; }
    /// <summary>
    /// 拖拽
    /// </summary>
    /// <param name="go"></param>
    /// <param name="delta"></param>
    void OnDrag(GameObject go, Vector2 delta);
    /// <summary>
    /// 技能
    /// </summary>
    void OnComboTrigger();

    void Handle(IMessageHandler source, MessageType messageType, params object[] messages);

    void Handle<T>(IMessageHandler source, SwitchMessage<MessageType, T> switchMessage, params object[] messages);
   
}
