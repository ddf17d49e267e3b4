using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in's scene and clock are shared: the tests run in turn in one class, each hiding its objects.
public class LevelTests : IDisposable
{
    readonly List<GameObject> made = new();

    /// <summary>
    /// xUnit builds a new instance for each test and disposes it afterwards, so only that test's
    /// objects are hidden.
    /// </summary>
    public void Dispose() => made.ForEach(go => go.SetActive(false));

    GameObject Make(GameObject parent = null)
    {
        var go = new GameObject();
        go.transform.parent = parent?.transform;
        made.Add(go);
        return go;
    }

    /// <summary>
    /// Only the given object gets Update; each frame adds 0.02 s to the clock, so 40 frames make
    /// 0.8 s and 50 make 1.0 s.
    /// </summary>
    static void Frames(GameObject go, int count)
    {
        for (int i = 0; i < count; i++)
        {
            Time.Advance(0.02f);
            go.SendMessage("Update");
        }
    }

    /// <summary>
    /// Each part starts with FreezeRotation, so a test can tell whether a crash cleared the
    /// constraints to None or the mine set them.
    /// </summary>
    Rigidbody Part(GameObject bike)
    {
        var part = Make(bike).AddComponent<Rigidbody>();
        part.constraints = RigidbodyConstraints.FreezeRotation;
        return part;
    }

    // A bike with its controller, rider and hidden ragdoll, wired as the Inspector would.
    Fall Bike()
    {
        var bike = Make();
        var fall = bike.AddComponent<Fall>();
        var accord = bike.AddComponent<AccordController>();
        fall.originalCharacter = Make(bike);
        fall.ragdollCharacter = Make(bike);
        // Child 0 stays empty and child 1 holds the Rigidbody that the mine test reads through
        // GetChild(1).
        Make(fall.ragdollCharacter);
        Make(fall.ragdollCharacter).AddComponent<Rigidbody>();
        // Hidden at first, so the crash tests can check that it gets shown.
        fall.ragdollCharacter.SetActive(false);
        fall.bikeBody = accord.body = Part(bike);
        fall.rearWheel = accord.rearWheel = Part(bike);
        fall.frontWheel = accord.frontWheel = Part(bike);
        fall.rearSuspension = accord.rearFork = Part(bike);
        fall.frontSuspension = accord.frontFork = Part(bike);
        return fall;
    }

    // Sets off a mine after a frame; its child holds a particle system or not.
    GameObject Explode(Fall fall, bool particles)
    {
        var mine = Make();
        var explosion = mine.AddComponent<Explosion>();
        explosion.InputManager = fall.gameObject;
        // The level points at this bike's rider and ragdoll, the pair a mine swaps.
        var level = explosion.lvlInstance = Make().AddComponent<LevelTwoManager>();
        level.bikerObjectAnim = fall.originalCharacter;
        level.currentbikerObject = fall.ragdollCharacter;
        mine.AddComponent<BoxCollider>();
        mine.AddComponent<MeshRenderer>();
        // The blast object is the mine's child 0, which the test reads through GetChild(0).
        var blast = Make(mine);
        if (particles) blast.AddComponent<ParticleSystem>();
        mine.SendMessage("Start");
        // The frame leaves deltaTime at 0.02, the factor by which the expected wheel velocities
        // are scaled.
        Frames(mine, 1);
        mine.SendMessage("OnTriggerEnter");
        return mine;
    }

    [Fact]
    public void ButtonStartPlaysItsTransition()
    {
        var button = Make();
        var animator = button.AddComponent<Animator>();
        button.AddComponent<ButtonTwoScript>();
        button.SendMessage("Start");
        Assert.Equal("ButtonTransitionIn", animator.state);
    }

    [Fact]
    public void CameraPansAfterTheFirstPartOfASecond()
    {
        var camera = Make();
        var animator = camera.AddComponent<Animator>();
        camera.AddComponent<CameraPanner>();
        camera.SendMessage("Start");
        // 40 frames make 0.8 s, too early for the pan; 10 more reach 1.0 s, when it is expected.
        Frames(camera, 40);
        Assert.Null(animator.state);
        Frames(camera, 10);
        Assert.Equal("camAnim", animator.state);
    }

    [Fact]
    public void RiderLeansWithTheHeldInputs()
    {
        var rider = Make();
        var character = rider.AddComponent<CharacterController>();
        var input = character._controllerInstance = rider.AddComponent<AccordController>();
        var animator = character.animatorComp = rider.AddComponent<Animator>();
        bool[] Lean()
        {
            rider.SendMessage("Update");
            return new[] { animator.GetBool("varOne"), animator.GetBool("varTwo"), animator.GetBool("varThree") };
        }
        // Both inputs held are expected to set varOne and varTwo, and neither held only varThree.
        input.right = input.left = true;
        Assert.Equal(new[] { true, true, false }, Lean());
        input.right = input.left = false;
        Assert.Equal(new[] { false, false, true }, Lean());
    }

    [Fact]
    public void FlagPlaysAtTheFirstCheckpoint()
    {
        var flag = Make();
        var animation = flag.AddComponent<Animation>();
        // The index starts at 0, so the first Update should leave the flag still.
        var level = flag.AddComponent<CheckPointAnimation>()._lvInstance = Make().AddComponent<LevelTwoManager>();
        flag.SendMessage("Update");
        Assert.False(animation.isPlaying);
        level.currentCheckpointindex = 1;
        flag.SendMessage("Update");
        Assert.True(animation.isPlaying);
    }

    [Fact]
    public void WheelIsGroundedWhileItTouches()
    {
        var wheel = Make();
        var detection = wheel.AddComponent<CollisionDetection>();
        wheel.SendMessage("OnCollisionExit", new Collision());
        Assert.False(detection.Groundedvar);
        wheel.SendMessage("OnCollisionEnter", new Collision());
        Assert.True(detection.Groundedvar);
    }

    [Fact]
    public void EffectsTakeTheFirstTwoChildren()
    {
        var effects = Make();
        var script = effects.AddComponent<EffectPlayScript>();
        script.psys = new ParticleSystem[2];
        var first = Make(effects).AddComponent<ParticleSystem>();
        var second = Make(effects).AddComponent<ParticleSystem>();
        effects.SendMessage("Start");
        Assert.Equal(new[] { first, second }, script.psys);
    }

    [Fact]
    public void OnlyAnUntaggedTriggerCrashesTheBike()
    {
        var fall = Bike();
        // Triggers with these two tags are expected to leave the bike and rider as they were.
        foreach (var tag in new[] { "Checkpoint", "levelTrigger" })
        {
            var trigger = Make();
            trigger.tag = tag;
            fall.gameObject.SendMessage("OnTriggerEnter", trigger.AddComponent<BoxCollider>());
            Assert.False(fall.crashed);
            Assert.True(fall.originalCharacter.activeSelf);
        }
        fall.gameObject.SendMessage("OnTriggerEnter", Make().AddComponent<BoxCollider>());
        Assert.True(fall.crashed);
        Assert.False(fall.originalCharacter.activeSelf);
        Assert.True(fall.ragdollCharacter.activeSelf);
        // The ragdoll is expected to be lifted off the bike, out of its hierarchy.
        Assert.Null(fall.ragdollCharacter.transform.parent);
        Assert.All(new[] { fall.bikeBody, fall.rearWheel, fall.frontWheel, fall.rearSuspension, fall.frontSuspension },
            part => Assert.Equal(RigidbodyConstraints.None, part.constraints));
    }

    [Fact]
    public void RampFallsOnContact()
    {
        var ramp = Make();
        var body = ramp.AddComponent<Rigidbody>();
        body.useGravity = false;
        ramp.AddComponent<FallRampGravity>();
        ramp.SendMessage("OnCollisionEnter");
        Assert.True(body.useGravity);
    }

    [Fact]
    public void AccelerateIsTheBikesSixthChild()
    {
        var bike = Make();
        // Five buttons come first, so the one made next is child 5, the sixth.
        for (int i = 0; i < 5; i++) Make(bike).AddComponent<Button>();
        var accelerate = Make(bike).AddComponent<Button>();
        var controller = Make().AddComponent<ControllerScript>();
        controller.currentBikeObject = bike;
        controller.AssignControls();
        Assert.Same(accelerate, controller.Accelerate);
    }

    [Fact]
    public void MineThrowsTheBikeAndGoesAway()
    {
        var fall = Bike();
        var mine = Explode(fall, true);
        Assert.True(mine.transform.GetChild(0).GetComponent<ParticleSystem>().isPlaying);
        // Starting from rest, with unit mass, the expected rear wheel velocity is (0, 3800, 1200)
        // times 0.02, that is (0, 76, 24), and the front wheel's is (0, 109.2, 24).
        Assert.Equal(new Vector3(0f, 3800f, 1200f) * 0.02f, fall.rearWheel.velocity);
        Assert.Equal(new Vector3(0f, 5460f, 1200f) * 0.02f, fall.frontWheel.velocity);
        // 2 | 112 gives 114: the wheels lose sideways movement and rotation, while the other three
        // parts are expected to end with no constraints at all.
        var frozen = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotation;
        Assert.Equal(frozen, fall.rearWheel.constraints);
        Assert.Equal(frozen, fall.frontWheel.constraints);
        Assert.All(new[] { fall.bikeBody, fall.rearSuspension, fall.frontSuspension },
            part => Assert.Equal(RigidbodyConstraints.None, part.constraints));
        Assert.False(fall.originalCharacter.activeSelf);
        Assert.True(fall.ragdollCharacter.activeSelf);
        Assert.Null(fall.ragdollCharacter.transform.parent);
        // Unlike the wheels, the ragdoll's push of 15 upward is not scaled by the frame time.
        Assert.Equal(new Vector3(0f, 15f, 0f), fall.ragdollCharacter.transform.GetChild(1).GetComponent<Rigidbody>().velocity);
        Assert.True(fall.crashed);
        Assert.False(mine.GetComponent<BoxCollider>().enabled);
        Assert.False(mine.GetComponent<MeshRenderer>().enabled);
        // After 30 frames, 0.6 s, the mine should still be active, and after 2 more, 0.64 s, it
        // should be hidden.
        Frames(mine, 30);
        Assert.True(mine.activeSelf);
        Frames(mine, 2);
        Assert.False(mine.activeSelf);
    }

    [Fact]
    public void MineWithoutParticlesStillExplodes()
    {
        var fall = Bike();
        // No child carries a particle system here, yet the crash and the hiding of the mine are
        // still expected.
        var mine = Explode(fall, false);
        Assert.True(fall.crashed);
        Assert.False(mine.GetComponent<MeshRenderer>().enabled);
    }
}
