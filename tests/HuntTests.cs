/*
 * Tests the hunted animals in "Main": which wolf is shown for each saved choice, how an animal
 * walks while the player is in its trigger, how wolf and cub contact drains its health and summons
 * the cubs, how a death is counted once, and what a full hunt leaves behind. Animals are found by
 * name, and each kind's own script type is reached through reflection and read through dynamic.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HuntTests : Game
{
    static GameObject animal(string kind) => GameObject.Find(kind);

    /// <summary>The animal's run or Walk script, found by its kind.</summary>
    static dynamic script(string kind, string part) =>
        typeof(GameObject).GetMethod("GetComponent").MakeGenericMethod(typeof(Manager).Assembly.GetType(kind + part))
            .Invoke(animal(kind), null);

    static Wolffollow cub(int i) => find<Wolffollow>("cub" + i);

    static float distance(Vector3 a, Vector3 b) => (a - b).magnitude;

    [Theory]
    [InlineData(0, "br")]
    [InlineData(1, "bl")]
    [InlineData(2, "wh")]
    public void ChosenWolfIsShownAndChased(int mainplayer, string shown)
    {
        main(mainplayer);
        SelectedPlayer players = find<SelectedPlayer>("manage");
        // mainplayer 0, 1 and 2 pick br, bl and wh; only the picked one is active, and it is the
        // object found as "wolf".
        GameObject chosen = shown == "br" ? players.br : shown == "bl" ? players.bl : players.wh;
        Assert.Equal(new[] { chosen }, new[] { players.br, players.bl, players.wh }.Where(w => w.activeSelf));
        Assert.Same(chosen, GameObject.Find("wolf"));
        chosen.transform.position = new Vector3(30, 0, 8);
        animal("Deer").SendMessage("OnTriggerEnter", chosen.GetComponent<Collider>());
        float before = animal("Deer").transform.position.x;
        steps(10);
        // Ten 0.1 s frames move the deer 1 unit along x, a speed of 1 unit per second.
        Assert.Equal(before + 1, animal("Deer").transform.position.x, 3);
    }

    [Theory]
    [InlineData("Deer", 1)]
    [InlineData("Lion", 1)]
    [InlineData("Bear", 2)]
    [InlineData("Fox", 1)]
    [InlineData("Rabit", 2)]
    [InlineData("Rhino", 2)]
    [InlineData("Zebra", 1)]
    [InlineData("Werewolf", 2)]
    public void PlayerInTriggerMakesTheAnimalComeAndLeavingStopsIt(string kind, float speed)
    {
        main(1);
        GameObject wolf = GameObject.Find("wolf");
        wolf.transform.position = new Vector3(0, 0, -30);
        Vector3 start = animal(kind).transform.position;
        Collider sphere = wolf.GetComponent<Collider>();
        animal(kind).SendMessage("OnTriggerEnter", sphere);
        // Each of ten frames gets a trigger stay first, 1 s in all, so a speed-1 animal ends 1
        // unit nearer the wolf and a speed-2 one 2 units nearer; the rabbit instead gains its
        // speed along z and plays its run clip.
        for (int i = 0; i < 10; i++)
        {
            animal(kind).SendMessage("OnTriggerStay", sphere);
            Engine.Step(0.1f);
        }
        Vector3 moved = animal(kind).transform.position;
        if (kind == "Rabit")
            Assert.Equal(start.z + speed, moved.z, 3);
        else
            Assert.Equal(distance(start, wolf.transform.position) - speed, distance(moved, wolf.transform.position), 3);
        Assert.True(animal(kind).GetComponent<Animation>().IsPlaying(clip(kind, kind == "Rabit" ? "run" : "walk")));
        animal(kind).SendMessage("OnTriggerExit", sphere);
        steps(10);
        // Once the wolf leaves the trigger, another second leaves the animal where it stopped.
        Assert.Equal(moved, animal(kind).transform.position);
    }

    [Theory]
    [InlineData("Deer", 0, 5)]
    [InlineData("Lion", 1, 15)]
    [InlineData("Bear", 2, 10)]
    [InlineData("Fox", 3, 6)]
    [InlineData("Rabit", 4, 3)]
    [InlineData("Rhino", 5, 12)]
    [InlineData("Zebra", 6, 8)]
    [InlineData("Werewolf", 7, 15)]
    public void HuntFellsTheAnimalWithTheCubsAndRewardsIt(string kind, int index, int points)
    {
        Manager manager = main();
        Scenes.hunt(kind);
        // After Scenes.hunt the animal no longer counts as present, its health bar is empty, its
        // icons and quest image are hidden and a corpse clone exists.
        Assert.False(animal(kind) != null);
        Assert.True(find<Scrollbar>(kind + "Health").size <= 0);
        Assert.False(find<RawImage>(kind + "Icon1").enabled || find<RawImage>(kind + "Icon2").enabled || find<RawImage>(kind + "Icon3").enabled);
        Assert.False(manager.animimg[index].activeSelf);
        Assert.NotNull(GameObject.Find(kind + "Dead(Clone)"));
        // Progress shows twice the points, so the deer's 5 reads "10%".
        Assert.Equal(points * 2 + "%", manager.progreeText.text);
        Assert.All(new[] { cub(0), cub(1) }, c => Assert.False(c.follow || c.attack || c.takePos));
    }

    [Theory]
    [InlineData("Deer", 1000)]
    [InlineData("Lion", 5000)]
    [InlineData("Bear", 3500)]
    [InlineData("Fox", 1600)]
    [InlineData("Rabit", 500)]
    [InlineData("Rhino", 4000)]
    [InlineData("Zebra", 3000)]
    [InlineData("Werewolf", 5000)]
    public void ContactDamageCubsAndDeath(string kind, float health)
    {
        Manager manager = main();
        GameObject wolf = GameObject.Find("wolf");
        dynamic walk = script(kind, "Walk");
        animal(kind).SendMessage("OnCollisionStay", new Collision(wolf));
        // With attackPressed not yet set, a contact leaves health at its starting value.
        Assert.Equal(health, (float)walk.animaHealth);

        wolf.GetComponent<PlayerWalk>().attackPressed = true;
        animal(kind).SendMessage("OnCollisionEnter", new Collision(wolf));
        Assert.True(cub(0).follow && cub(1).follow);
        animal(kind).SendMessage("OnCollisionStay", new Collision(wolf));
        // Each wolf contact takes 10, so the deer's 1000 becomes 990 and its bar reads 0.99; a cub
        // contact takes 1.
        Assert.Equal(health - 10, (float)walk.animaHealth);
        Assert.Equal((health - 10) / health, ((Scrollbar)walk.healer).size, 5);
        animal(kind).SendMessage("OnCollisionStay", new Collision(cub(0).gameObject));
        Assert.Equal(health - 11, (float)walk.animaHealth);

        // Cubs are sent only while more than 100 health is left after the hit.
        cub(0).follow = cub(1).follow = false;
        walk.animaHealth = 120f;
        // From 120 a hit leaves 110 and sends the cubs; the next leaves exactly 100, which sends
        // none.
        animal(kind).SendMessage("OnCollisionStay", new Collision(wolf));
        Assert.True(cub(0).follow);
        cub(0).follow = cub(1).follow = false;
        animal(kind).SendMessage("OnCollisionStay", new Collision(wolf));
        Assert.Equal(100f, (float)walk.animaHealth);
        Assert.False(cub(0).follow || cub(1).follow);

        walk.animaHealth = 10f;
        GameObject fallen = animal(kind);
        fallen.SendMessage("OnCollisionStay", new Collision(wolf));
        // attackPressed is still on, so at 10 health one wolf hit fells the animal and deactivates
        // it.
        Assert.False(fallen.activeSelf);
        string progress = manager.progreeText.text;
        Assert.NotEqual("0%", progress);
        // The death is reported once.
        fallen.SendMessage("OnCollisionStay", new Collision(wolf));
        fallen.SendMessage("OnCollisionStay", new Collision(cub(0).gameObject));
        Assert.Equal(progress, manager.progreeText.text);
    }

    [Theory]
    [InlineData("Deer")]
    [InlineData("Lion")]
    [InlineData("Bear")]
    [InlineData("Fox")]
    [InlineData("Rhino")]
    [InlineData("Zebra")]
    [InlineData("Werewolf")]
    public void ContactWithThePlayerStopsTheRunAndLeavingResumesIt(string kind)
    {
        main();
        GameObject wolf = GameObject.Find("wolf");
        animal(kind).SendMessage("OnTriggerEnter", wolf.GetComponent<Collider>());
        animal(kind).SendMessage("OnCollisionStay", new Collision(wolf));
        // A wolf contact turns the run flag off and the next frame plays an attack clip; leaving
        // turns it on again and the walk clip returns.
        Assert.False((bool)script(kind, "run").run);
        Engine.Step(0.1f);
        Assert.Contains("attack", animalClip(kind));
        animal(kind).SendMessage("OnCollisionExit", new Collision(wolf));
        Assert.True((bool)script(kind, "run").run);
        Engine.Step(0.1f);
        Assert.Contains("walk", animalClip(kind));
    }

    static string animalClip(string kind)
    {
        Animation animation = animal(kind).GetComponent<Animation>();
        // Tries walk, attack, attack2 and idle in that order and returns the first one playing;
        // with none playing, First throws. A Contains check for "attack" also passes on the
        // attack2 clip.
        return new[] { "walk", "attack", "attack2", "idle" }.Select(c => clip(kind, c)).First(animation.IsPlaying);
    }

    /// <summary>An animal's clip: kind in lower case, the deer's named stag.</summary>
    static string clip(string kind, string action) => (kind == "Deer" ? "stag" : kind.ToLower()) + "_" + action;
}
