using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// The engine's part: load the scene, run its frames, and do what physics and the player's input would.
// Each line printed is read from the scene, from the Messenger or from the activity stand-in.
Scene scene = new Scene();
Messenger<float>.AddListener("showEnemyBlood", life => Console.WriteLine("showEnemyBlood " + life));
Messenger<string>.AddListener("showMoveUpMsg", text => Console.WriteLine("showMoveUpMsg " + text));
Messenger.AddListener("updatePlayData", () => Console.WriteLine(
    "updatePlayData: score " + GameData.score + ", shot down " + GameData.shotdown + ", coins " + GameData.coinCount));
foreach (string screen in new[] { "Play", "Menu", "Setting", "Shop", "GameOver" })
    Messenger<string>.AddListener("Response" + screen + "Btn", button => Console.WriteLine("Response" + screen + "Btn " + button));

var sounds = new Dictionary<AudioSource, (bool playing, AudioClip clip)>();
var objects = new HashSet<GameObject>(Engine.objects);
var equipped = new Dictionary<InvBaseItem.Slot, InvGameItem>();

void Frames(float seconds)
{
    // The 0.001 margin absorbs float drift: Frames(1) from time 0 sets end to 0.999, so the 50th
    // step (time about 1.0) ends the loop even if the sum lands just under 1.0.
    for (float end = Time.time + seconds - 0.001f; Time.time < end; )
    {
        Engine.Step(0.02f);
        foreach (AudioSource source in Engine.objects.SelectMany(o => o.GetComponents<AudioSource>()))
        {
            // Printed only when a source is playing now and was not playing the same clip last
            // frame, so a continuing or looping sound is reported once.
            if (source.isPlaying && !(sounds.TryGetValue(source, out var was) && was.playing && was.clip == source.clip))
                Console.WriteLine("sound " + source.clip.name + " on " + source.gameObject.name);
            sounds[source] = (source.isPlaying, source.clip);
        }
        foreach (GameObject made in Engine.objects.Except(objects)) Console.WriteLine("made " + made.name + " at " + made.transform.position);
        foreach (GameObject gone in objects.Except(Engine.objects)) Console.WriteLine("removed " + gone.name);
        objects = new HashSet<GameObject>(Engine.objects);
        foreach (InvBaseItem.Slot slot in Enum.GetValues<InvBaseItem.Slot>())
        {
            InvGameItem item = scene.equipment.GetItem(slot);
            // Compared by reference with last frame's item; the dictionary starts empty, so the
            // first frame reports every filled slot.
            if (item != equipped.GetValueOrDefault(slot))
                Console.WriteLine("equipped " + slot + ": item " + item.baseItem.id + ", " + item.quality + ", level " + item.itemLevel);
            equipped[slot] = item;
        }
    }
}

GameData.gameState = GameState.GAMEPLAY;
Frames(1);
Engine.Collide(scene.bullet.gameObject, scene.player);
Engine.Collide(scene.healthPack.gameObject, scene.player);
for (int i = 0; i < 6; i++)
{
    Frames(2);
    Console.WriteLine("enemy at " + scene.plane.transform.position + ", heading " + scene.plane.transform.eulerAngles.y.ToString("F0")
        + ", bank " + scene.plane.transform.eulerAngles.z.ToString("F0"));
}
// Shoots at and damages the enemy every 0.2 seconds until GameData.shotdown turns nonzero.
while (GameData.shotdown == 0)
{
    scene.player.SendMessage("ShootSound");
    scene.plane.SendMessage("ApplyDamage");
    Frames(0.2f);
}
Engine.Collide(scene.plane.gameObject, scene.ground);
Frames(4.2f);
// PressKey takes effect in the next Step, so only the first of these five frames sees Escape as
// down.
Engine.PressKey(KeyCode.Escape);
Frames(0.1f);

// Per UIItemSlot.OnClick, a click with nothing carried takes the slot's item into
// UIItemSlot.carried, and a click while carrying swaps the carried item in; the print after the
// second click shows what it left in hand.
scene.storageSlot.SendMessage("OnClick");
scene.equipmentSlot.SendMessage("OnClick");
Console.WriteLine("in hand: item " + UIItemSlot.carried.baseItem.id);
scene.randomItem.SendMessage("OnClick");
Frames(0.1f);

Console.WriteLine("package check passes: " + U3dCallAndroid.isValidPackage() + ", zh-CN: " + U3dCallAndroid.isZh());
U3dCallAndroid.showAllAds();
Console.WriteLine("OpenPay: " + U3dCallAndroid.OpenPay());
U3dCallAndroid.ShowLeaderboards(GameData.score.ToString());
