/*
 * Runs the light, texture, particle, touch, trigger, wardrobe and sound-toggle components through
 * simulated frames and checks what each one changes. Each test builds its objects inside a
 * disposable Scene. It then advances time with Frame or Run from EngineHost, or sends the engine
 * messages (OnMouseDown, OnTriggerEnter) by name. Finally it asserts on colors, cookies, offsets,
 * angles and play states.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;

// Effects.
public class EffectsTests
{
    [Fact]
    public void CandleFlickersCookiesCycleTextureScrollsFanTurnsAndParticlesBurstAfterTheDelayThenEachInterval()
    {
        using var s = new Scene();
        var candle = Scene.Add<Light>("Candle");
        candle.gameObject.AddComponent<CandleLight>();
        var cycle = Scene.Add<CycleCookiesTimer>("Lamp");
        (cycle.cookies, cycle.interval) = (new[] { new Cubemap(), new Cubemap() }, 0.4f);
        var lamp = cycle.gameObject.AddComponent<Light>();
        var water = Scene.Add<TextureAnimation>("Water").gameObject.AddComponent<MeshRenderer>();
        var fountain = Scene.Add<ParticleSystem>("Fountain");
        var timer = fountain.gameObject.AddComponent<TriggerParticlesTimer>();
        (timer.delay, timer.interval) = (1, 2);
        Scene.Add<Rotate>("Fan").speed = 90;
        // Sixty frames are run and the candle's green channel is recorded each frame. If a frame
        // lasts 1/60 s, frame index 29 ends at 0.5 s, after one cookie swap, and the last frame
        // ends at 1 s, after a second swap back to the first cookie. Frame index 50 ends at 0.85
        // s, still before the fountain's 1 s delay.
        var greens = Enumerable.Range(0, 60).Select(i =>
        {
            Frame();
            if (i == 29) Assert.Equal(cycle.cookies[1], lamp.cookie);
            if (i == 50) Assert.False(fountain.isPlaying);
            return candle.color.g;
        }).ToList();
        // The flicker may only move green within 0.7 to 1 and must leave blue at exactly 0.35.
        Assert.True(greens.Min() >= 0.7f && greens.Max() <= 1 && candle.color.b == 0.35f);
        Assert.Equal(cycle.cookies[0], lamp.cookie);
        TestHelpers.Near(new Vector2(0.78f, 1), water.material.mainTextureOffset);
        // A speed of 90 and about one second of frames give a yaw of 90, checked to one decimal
        // place.
        Assert.Equal(90, GameObject.Find("Fan").transform.localEulerAngles.y, 1);
        // This extra frame carries time past the 1 s delay, so the first burst has started.
        Frame();
        Assert.True(fountain.isPlaying);
        // After a manual Stop, the next burst comes one 2 s interval later: not at 1.9 s, but by
        // 2.1 s.
        fountain.Stop();
        Run(1.9f);
        Assert.False(fountain.isPlaying);
        Run(0.2f);
        Assert.True(fountain.isPlaying);
    }

    [Fact]
    public void TouchesPlayEffectsTriggersHideTheArrowDressesChangeTheClothAndSoundOffSilences()
    {
        using var s = new Scene();
        var sparks = Scene.Add<ParticleSystem>("Sparks");
        var crackle = sparks.gameObject.AddComponent<AudioSource>();
        sparks.gameObject.AddComponent<TriggerParticlesTouch>();
        var bell = Scene.Add<TriggerSoundTouch>("Bell").gameObject.AddComponent<AudioSource>();
        // OnMouseDown is sent to both objects, so the touch components start the particles, their
        // audio and the bell's sound.
        foreach (var c in new Component[] { sparks, bell }) c.SendMessage("OnMouseDown");
        Assert.True(sparks.isPlaying && crackle.isPlaying && bell.isPlaying);
        var gate = Scene.Add<deactive>("Gate");
        gate.arrow = new GameObject("Arrow");
        // Any collider entering the gate's trigger is enough to deactivate the arrow.
        gate.SendMessage("OnTriggerEnter", Scene.Add<BoxCollider>("Ball"));
        Assert.False(gate.arrow.activeSelf);

        // The Done button starts hidden, so picking a dress must be what shows it.
        var done = Scene.Add<SelectedCloth>("Wardrobe").DoneButton = new GameObject("Done");
        done.SetActive(false);
        var dress = Scene.Add<Dress>("Dress");
        (dress.texture, dress.targetMaterial) = (new Texture2D(2, 2), new Material());
        dress.SendMessage("OnMouseDown");
        Assert.True(done.activeSelf && dress.targetMaterial.mainTexture == dress.texture);

        // UserPrefs.isSound is shared static state, so sound is switched back on at the end for
        // the tests that follow.
        UserPrefs.isSound = false;
        var music = Scene.Add<soundcheck>("Music").gameObject.AddComponent<AudioSource>();
        music.Play();
        // One frame is enough for soundcheck to stop music that is already playing while sound is
        // off.
        Frame();
        Assert.False(music.isPlaying);
        UserPrefs.isSound = true;
    }
}
