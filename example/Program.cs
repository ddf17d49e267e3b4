// Does Unity's part for one level: lays it out as its scene would, wires what the Inspector would,
// sends Start and Update, and hands on the player's input and the contacts that the physics would.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Every object made by the setup below, in the order it was made; Frames sends Update only to the
// active ones, while Start at the end goes to all of them.
var scene = new List<GameObject>();
GameObject Make(GameObject parent = null)
{
    var go = new GameObject();
    go.transform.parent = parent?.transform;
    scene.Add(go);
    return go;
}
// Makes a fresh object, optionally under a parent, and returns the one component added to it.
T Add<T>(GameObject parent = null) where T : Component, new() => Make(parent).AddComponent<T>();
// Each frame moves the shared clock on 0.02 s before any Update, so 50 frames make one second and
// Invoke calls that come due run ahead of that frame's Updates.
void Frames(int count)
{
    for (int i = 0; i < count; i++)
    {
        Time.Advance(0.02f);
        scene.FindAll(go => go.activeSelf).ForEach(go => go.SendMessage("Update"));
    }
}

var accord = Add<AccordController>();
var bike = Make();
var fall = bike.AddComponent<Fall>();
// The chained assignments give Fall and AccordController the very same five bodies.
fall.bikeBody = accord.body = bike.AddComponent<Rigidbody>();
fall.rearWheel = accord.rearWheel = Add<Rigidbody>(bike);
fall.frontWheel = accord.frontWheel = Add<Rigidbody>(bike);
fall.rearSuspension = accord.rearFork = Add<Rigidbody>(bike);
fall.frontSuspension = accord.frontFork = Add<Rigidbody>(bike);
var wheel = accord.rearWheel.gameObject.AddComponent<CollisionDetection>();
var character = Add<CharacterController>(bike);
var rider = fall.originalCharacter = character.gameObject;
character._controllerInstance = accord;
var riderAnimator = character.animatorComp = rider.AddComponent<Animator>();
// The bike's children so far are the two wheels, the two forks and the rider, so this Button is
// child 5, the sixth, which the tests expect AssignControls to take as Accelerate.
Add<Button>(bike);
var ragdoll = fall.ragdollCharacter = Make(bike);
// The ragdoll gets an empty child 0 and a child 1 with a Rigidbody, the one the mine test expects
// to be thrown upward.
Make(ragdoll);
Add<Rigidbody>(ragdoll);
// Hidden until a crash swaps it in for the rider.
ragdoll.SetActive(false);

var level = Add<LevelTwoManager>();
level.bikerObjectAnim = rider;
level.currentbikerObject = ragdoll;
var best = level.gameObject.AddComponent<CurrentLevelMang>();
best.Stars = 3;
best.BestTimer = "01:12";
var cameraAnimator = Add<CameraPanner>().gameObject.AddComponent<Animator>();
var buttonAnimator = Add<ButtonTwoScript>().gameObject.AddComponent<Animator>();
var controller = Add<ControllerScript>();
controller.currentBikeObject = bike;
controller.gameObject.AddComponent<EventAssignFunction>();
var effects = Add<EffectPlayScript>();
// Two empty slots, which the tests expect Start to fill from the two child particle systems in
// order.
effects.psys = new ParticleSystem[2];
Add<ParticleSystem>(effects.gameObject);
Add<ParticleSystem>(effects.gameObject);
var checkpoint = Add<CheckPointAnimation>();
checkpoint._lvInstance = level;
// A Checkpoint tag is one of the two tags the tests expect the bike's trigger to ignore, so the
// contact at 93 should leave crashed false.
checkpoint.gameObject.tag = "Checkpoint";
var flag = checkpoint.gameObject.AddComponent<Animation>();
var checkpointCollider = checkpoint.gameObject.AddComponent<BoxCollider>();
var ramp = Add<FallRampGravity>().gameObject;
var rampBody = ramp.AddComponent<Rigidbody>();
// The ramp hangs without gravity until something lands on it.
rampBody.useGravity = false;
var explosion = Add<Explosion>();
var mine = explosion.gameObject;
explosion.InputManager = accord.gameObject;
explosion.lvlInstance = level;
mine.AddComponent<BoxCollider>();
var mineRenderer = mine.AddComponent<MeshRenderer>();
Add<ParticleSystem>(mine);

// Start goes to every object, inactive ones such as the ragdoll included.
foreach (var go in scene.ToArray()) go.SendMessage("Start");
// Runs after Start, once the bike's children are all in place.
controller.AssignControls();
Console.WriteLine($"start: button {buttonAnimator.state}, accelerate {controller.Accelerate != null}");
Frames(50);
Console.WriteLine($"a second in: camera {cameraAnimator.state}");
// One frame with right held, then one with it released, to show both lean states.
foreach (var held in new[] { true, false })
{
    accord.right = held;
    Frames(1);
    Console.WriteLine($"right held {held}: varOne {riderAnimator.GetBool("varOne")}, varTwo {riderAnimator.GetBool("varTwo")}, varThree {riderAnimator.GetBool("varThree")}");
}
wheel.gameObject.SendMessage("OnCollisionExit", new Collision());
Console.WriteLine($"wheel leaves the ground: Groundedvar {wheel.Groundedvar}");
wheel.gameObject.SendMessage("OnCollisionEnter", new Collision());
ramp.SendMessage("OnCollisionEnter");
Console.WriteLine($"lands on the ramp: Groundedvar {wheel.Groundedvar}, ramp gravity {rampBody.useGravity}");
bike.SendMessage("OnTriggerEnter", checkpointCollider);
// Set after the trigger; the flag is expected to play on the next Update once the index is 1.
level.currentCheckpointindex = 1;
Frames(1);
Console.WriteLine($"checkpoint: flag plays {flag.isPlaying}, crashed {fall.crashed}");
mine.SendMessage("OnTriggerEnter");
Console.WriteLine($"mine: wheels {accord.rearWheel.velocity} {accord.frontWheel.velocity}, rider {rider.activeSelf}, ragdoll {ragdoll.activeSelf}, crashed {fall.crashed}, mine shown {mineRenderer.enabled}, active {mine.activeSelf}");
// One second, longer than the 0.6 to 0.64 s after which the tests expect the mine to be hidden.
Frames(50);
Console.WriteLine($"a second later: mine active {mine.activeSelf}");
