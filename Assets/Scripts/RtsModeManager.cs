/*
 * Drives a menu for one game mode in three steps: faction, then difficulty, then commander, with a
 * confirm popup on top. Each selection stores its choice in GlobalOption and shows only the next
 * group, and each Back method returns one step. Confirming sets gameMode to 199 and loads the
 * MainGame scene.
 */
using UnityEngine;

[System.Serializable]
public class RtsModeManager : MonoBehaviour
{
    public static RtsModeManager singleTon;


    public GameObject factionSelectGroup;
    public GameObject diffcultSelectGroup;
    public GameObject commanderSelectGroup;
    public GameObject commanderConfirmGroup;


    /// <summary>
    /// The menu always opens on the faction step with the other groups hidden.
    /// </summary>
    public virtual void Awake()
    {
        factionSelectGroup.SetActive(true);
        diffcultSelectGroup.SetActive(false);
        commanderSelectGroup.SetActive(false);
        commanderConfirmGroup.SetActive(false);
    }

    public virtual void SelectFaction(string faction)
    {
        GlobalOption.setup1 = faction;
        factionSelectGroup.SetActive(false);
        diffcultSelectGroup.SetActive(true);
        commanderSelectGroup.SetActive(false);
        commanderConfirmGroup.SetActive(false);
    }

    public virtual void SelectDiffcult(int diff)
    {
        GlobalOption.selectedLevelDiffcult = diff;
        factionSelectGroup.SetActive(false);
        diffcultSelectGroup.SetActive(false);
        commanderSelectGroup.SetActive(true);
        commanderConfirmGroup.SetActive(false);
    }

    public virtual void SelectCommander(int index)
    {
        Debug.Log("弹窗确认,设置index为指定指挥车");
        commanderConfirmGroup.SetActive(true);
    }

    public virtual void CommanderConfirm()
    {
        GlobalOption.gameMode = 199;
        StartCoroutine(ApplicationLoader.singleTon.LoadLevel("MainGame"));
    }

    public virtual void BackFromSelectDiffcult()
    {
        factionSelectGroup.SetActive(true);
        diffcultSelectGroup.SetActive(false);
        commanderSelectGroup.SetActive(false);
        commanderConfirmGroup.SetActive(false);
    }

    public virtual void BackFromSelectCommander()
    {
        factionSelectGroup.SetActive(false);
        diffcultSelectGroup.SetActive(true);
        commanderSelectGroup.SetActive(false);
        commanderConfirmGroup.SetActive(false);
    }

    public virtual void CloseCommanerConfirm()
    {
        commanderConfirmGroup.SetActive(false);
    }

    public virtual void Main()
    {
    }
}
