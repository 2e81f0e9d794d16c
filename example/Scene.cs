/*
 * Builds the whole scene in one constructor and exposes the parts Program drives. Order matters
 * because AddComponent on an active object runs Awake at once. Objects whose scripts need their
 * fields first are made inactive, filled in, then activated, while Start waits for the first
 * frame. Clip makes the placeholder sounds, and Plane and Part build an enemy body and its loose
 * parts.
 */
using System.Reflection;
using com.unity3d.player;
using UnityEngine;

// The engine's part of loading the game's scene: the objects, their scripts and the placeholder clips.
public class Scene
{
    public GameSound sound;
    public GameObject player, ground;
    public PlaneManager manager;
    public Aircraft plane;
    public Zidan bullet;
    public XueBao healthPack;
    public InvDatabase database;
    public InvEquipment equipment;
    public UIItemStorage storage;
    public UIStorageSlot storageSlot;
    public UIEquipmentSlot equipmentSlot;
    public EquipRandomItem randomItem;

    public Scene()
    {
        // The object is active, so GameSound's Awake has already run before the clips below are
        // assigned; only Start and later code see them.
        sound = new GameObject("_GameFlight").AddComponent<GameSound>();
        float seconds = 1;
        // Fills every public AudioClip field of GameSound, each one second longer than the last (1
        // s, 2 s, 3 s) in the order GetFields returns them.
        foreach (FieldInfo field in typeof(GameSound).GetFields())
            if (field.FieldType == typeof(AudioClip)) field.SetValue(sound, Clip(field.Name, seconds++));

        // Made inactive so that Awake on Player and PlayerShootSound runs only at activation,
        // after Shoot is set.
        player = new GameObject("Player") { tag = "Player", active = false };
        player.AddComponent<Player>();
        player.AddComponent<PlayerShootSound>().Shoot = Clip("playerShoot", 0.5f);
        player.active = true;

        manager = new GameObject("PlaneManager").AddComponent<PlaneManager>();
        manager.transform.position = new Vector3(0, 0, 60);
        // The prefab stays inactive, so its scripts never run; copies made by Instantiate are
        // activated and share its smoke, explosion and part objects through the copied field
        // references.
        manager.planePrefab = Plane("EnemyPrefab", new Vector3(0, 0, 0)).gameObject;
        plane = Plane("Enemy", new Vector3(0, 0, 40));
        plane.gameObject.active = true;

        ground = new GameObject("Ground") { tag = "Scene" };
        ground.AddComponent<BoxCollider>();

        GameObject bulletObject = new GameObject("Zidan");
        bulletObject.AddComponent<Rigidbody>();
        bulletObject.AddComponent<BoxCollider>();
        bullet = bulletObject.AddComponent<Zidan>();
        GameObject packObject = new GameObject("XueBao");
        packObject.AddComponent<BoxCollider>();
        healthPack = packObject.AddComponent<XueBao>();

        database = new GameObject("Database").AddComponent<InvDatabase>();
        database.items.Add(new InvBaseItem { id = 1, slot = InvBaseItem.Slot.Weapon, minItemLevel = 1, maxItemLevel = 10 });
        database.items.Add(new InvBaseItem { id = 2, slot = InvBaseItem.Slot.Armor, minItemLevel = 5, maxItemLevel = 15 });
        database.items.Add(new InvBaseItem { id = 3, slot = InvBaseItem.Slot.Weapon, minItemLevel = 20, maxItemLevel = 30 });
        GameObject hero = new GameObject("Hero");
        equipment = hero.AddComponent<InvEquipment>();
        // itemIDs is set after AddComponent has already run Awake, so it is seen only from Start
        // on.
        hero.AddComponent<EquipItems>().itemIDs = new[] { 1, 2 };
        storage = new GameObject("Storage").AddComponent<UIItemStorage>();
        storage.Replace(0, new InvGameItem(3, database.items[2]));
        storageSlot = new GameObject("StorageSlot").AddComponent<UIStorageSlot>();
        storageSlot.storage = storage;
        equipmentSlot = new GameObject("WeaponSlot").AddComponent<UIEquipmentSlot>();
        equipmentSlot.equipment = equipment;
        equipmentSlot.slot = InvBaseItem.Slot.Weapon;
        randomItem = new GameObject("RandomItemButton").AddComponent<EquipRandomItem>();
        randomItem.equipment = equipment;

        UnityPlayer.currentActivity.installedPackage = GameData.packageName;
    }

    public static AudioClip Clip(string name, float seconds)
    {
        // At 1000 samples per second, the clip lasts exactly the given seconds: 0.5 gives 500
        // samples and a length of 0.5.
        return AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false);
    }

    // An enemy plane, inactive as a prefab until the caller activates it.
    static Aircraft Plane(string name, Vector3 at)
    {
        GameObject body = new GameObject(name) { tag = "Plane", active = false };
        body.transform.position = at;
        body.AddComponent<Rigidbody>();
        body.AddComponent<MeshCollider>();
        PlaneSound planeSound = body.AddComponent<PlaneSound>();
        planeSound.flightClip = Clip("flight", 2);
        planeSound.shootClip = Clip("enemyShoot", 0.5f);
        Aircraft aircraft = body.AddComponent<Aircraft>();
        aircraft.smoke = new GameObject(name + "Smoke") { active = false };
        aircraft.destroyExplosion = new GameObject("Explosion") { active = false };
        // Parts are separate root objects placed at offsets from the body, so they do not follow
        // it when it moves. For Enemy at (0, 0, 40), the wing is at (-3, 0, 40) and the tail at
        // (0, 0, 36).
        aircraft.parts = new[] { Part(name + "Wing", at + new Vector3(-3, 0, 0)), Part(name + "Tail", at + new Vector3(0, 0, -4)) };
        return aircraft;
    }

    static GameObject Part(string name, Vector3 at)
    {
        GameObject part = new GameObject(name);
        part.transform.position = at;
        part.AddComponent<Rigidbody>();
        part.AddComponent<BoxCollider>().enabled = false;
        return part;
    }
}
