/*
 * Holds one turret's transform and script so the turret can be shown as destroyed and later
 * restored. FakeExplo moves the script into the backup field, hides the turret, plays two
 * explosions and shows a wreck effect. Repaired reverses this.
 */
using UnityEngine;

[System.Serializable]
public class TurretData{

    public Transform turretPos;
    public CompatibleType turretType;
    public Turret turretSpt;
    public Turret turretSptBackup;
    public Transform fakeExploEffect;
    
    public virtual bool FakeExplo (float rate) {
        // The call succeeds only when the random roll is at or below rate, so a rate of 0.3
        // succeeds about 30% of the time, and a rate of 1 or more always succeeds while a turret
        // script is present.
        if(Random.Range(0f, 1f) > rate)
            return false;
        if(turretSpt) {
            turretSptBackup = turretSpt;
            turretSpt = null;
            turretPos.gameObject.SetActive(false);
            GameManager.singleTon.CallExplo(0, turretPos.position + new Vector3(0, 1, 0), 2.5f);
            GameManager.singleTon.CallExplo(4, turretPos.position + new Vector3(0, -5, 0), 1f, 5);
            
            if(fakeExploEffect)
                fakeExploEffect.gameObject.SetActive(true);
            else{
                // The first fake explosion creates the wreck effect with a random yaw, parented
                // beside the turret; later explosions reuse it.
                fakeExploEffect = GameManager.singleTon.CreatTurretExplo();
                var randomAngle = Random.Range(0f, 360f);
                Vector3 angles = fakeExploEffect.localEulerAngles;
                angles.y = randomAngle;
                fakeExploEffect.localEulerAngles = angles;
                fakeExploEffect.position = turretPos.position;
                fakeExploEffect.parent = turretPos.parent;
            }
            
        return true;
        }
        else
            return false;
    }
    
    public virtual bool Repaired () {
        // Restores only a turret that was faked: the script is null, and both the backup and the
        // wreck effect exist.
        if(!turretSpt && turretSptBackup && fakeExploEffect) {
            fakeExploEffect.gameObject.SetActive(false);
            turretSpt = turretSptBackup;
            turretSptBackup = null;
            turretPos.gameObject.SetActive(true);
            return true;
        }
        else
            return false;
    }
}
