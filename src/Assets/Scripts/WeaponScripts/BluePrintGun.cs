/*
 * Defines a gun's stats as an asset created from the Guns menu. It includes enums for gun family
 * and firing mode, and a constructor that copies another blueprint.
 */
using UnityEngine;
[CreateAssetMenu(fileName = "Blue Prints", menuName = "Guns")]
public class BluePrintGun : ScriptableObject
{
    /// <summary>
    /// Range attributes only limit the inspector sliders; values set from code, and unranged fields
    /// such as MagSize, have no bounds here.
    /// </summary>
    [Header("primaryStats")]
    [Range(5, 15)]
    public float ads_Speed;
    [Range(1, 10)]
    public float fireRate;
    [Range(1, 100)]
    public int damage;
    [Range(0, 100)]
    public int armorPen;
    public int MagSize;
    [Range(1, 10)]
    public float reciolUp;
    [Range(-10, 10)]
    public float reciolSide;


    public Vector3 recoilRot = new Vector3(0, 0, 0);

    public Vector3 reciolPos = new Vector3(0, 0, 0);



    [Header("secondary Stats")]
    public int soundDetectionRange = 50;
    public float reciolSpeed = 5f;
    [Range(1,5)]
    public float SwapSpeed = 1f;
    [Range(1,3)]
    public float ReloadSpeed = 1f;
    [Range(.1f, .3f)]
    public float BurstFireRate = 0.1f;
    [Range(1, 5)]
    public int ShotsPerBurst = 3;

    [Header("required fields")]
    public Vector3 HIP_POS, ADS_POS;

    public GameObject Bullet;

    public GunType gunType;
    public ShootType shootType;

    public enum GunType
    {
        SMG,
        HandGun
    }

    public enum ShootType
    {
        SemiAuto,
        BoltAction,
        Burrst,
        FullAuto,
        ShotGun
    }



    //copy constructor

    public BluePrintGun(BluePrintGun gun)
    {
        // Copies all twenty serialized fields. The Vector3 fields are copied by value, while
        // Bullet still refers to the same GameObject.
        ads_Speed = gun.ads_Speed;
        fireRate = gun.fireRate;
        damage = gun.damage;
        armorPen = gun.armorPen;
        MagSize = gun.MagSize;
        reciolUp = gun.reciolUp;
        reciolSide = gun.reciolSide;
        soundDetectionRange = gun.soundDetectionRange;
        SwapSpeed = gun.SwapSpeed;
        ReloadSpeed = gun.ReloadSpeed;
        Bullet = gun.Bullet;
        BurstFireRate = gun.BurstFireRate;
        ShotsPerBurst = gun.ShotsPerBurst;
        shootType = gun.shootType;
        recoilRot = gun.recoilRot;
        reciolPos = gun.reciolPos;
        reciolSpeed = gun.reciolSpeed;
        HIP_POS = gun.HIP_POS;
        ADS_POS = gun.ADS_POS;
        gunType = gun.gunType;

    }
}
