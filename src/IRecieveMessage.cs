/*
 * Event-system message target; senders call next_bgm or rnd_bgm on an object through
 * ExecuteEvents.Execute.
 */
using UnityEngine;
using UnityEngine.EventSystems;//ラグ回避

//メッセージ送る側で使うと送りたいメソッド(関数)がコレクション内のメソッド
//つまりデリゲートを自動生成してくれる。

public interface IRecieveMessage : IEventSystemHandler
{
    void next_bgm();
    void rnd_bgm();
}
