/// <summary>
/// Exercises PopupManager: OnClick opens a one-button popup whose result goes to Tap, which logs
/// it, and runs a spinner cancelled after two seconds.
/// </summary>
[System.Serializable]
public class TestAssHole : UnityEngine.MonoBehaviour
{
    public virtual System.Collections.IEnumerator OnClick()
    {
        PopupManager.CallPopupOneButton("菊花", "现在开始转菊花 2秒钟后自动停止菊花", "OK");
        PopupManager.SetCallBack(gameObject, "Tap");
        PopupManager.CallSpinner("傻逼豆");
        yield return new UnityEngine.WaitForSeconds(2f);
        PopupManager.CancelSpinner();
    }

    public virtual void Tap(string str)
    {
        UnityEngine.Debug.Log(str);
    }

}
