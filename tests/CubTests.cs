/*
 * Drives "cub0" in "Main" through chasing, attacking, waiting and returning by sending collision
 * and trigger messages straight to it and stepping 0.1 s frames. Each test reads the public flags
 * follow, attack and takePos along with the playing clip and the cub's position against
 * "cubPost0", the place it returns to.
 */
using UnityEngine;
using Xunit;

public class CubTests : Game
{
    static Wolffollow cub() => find<Wolffollow>("cub0");

    static bool playing(string clip) => find<Animation>("cub0").IsPlaying(clip);

    static Vector3 post => GameObject.Find("cubPost0").transform.position;

    [Fact]
    public void CubChasesAttacksOnContactAndGoesBackTenSecondsAfterStopChasing()
    {
        main();
        GameObject deer = GameObject.Find("Deer");
        cub().chaseAnimal(deer.transform);
        Vector3 start = cub().transform.position;
        Engine.Step(0.1f);
        Assert.True(playing("wolf_run"));
        // 0.6 units in one 0.1 s frame is a run speed of 6 units per second, compared to three
        // decimals.
        Assert.Equal(0.6f, (cub().transform.position - start).magnitude, 3);

        cub().gameObject.SendMessage("OnCollisionEnter", new Collision(deer));
        Engine.Step(0.1f);
        Assert.True(cub().attack && !cub().follow && playing("wolf_attack2"));
        cub().gameObject.SendMessage("OnCollisionExit", new Collision(deer));
        Assert.True(cub().follow && !cub().attack);

        cub().stopChasing();
        Vector3 stopped = cub().transform.position;
        // 99 frames is 9.9 s, so the cub still waits in place; two more make 10.1 s and it walks,
        // and within another 10 s it stands at the post.
        steps(99);
        Assert.True(playing("wolf_idle"));
        // Assert.Equal on Vector3 ends in the struct's Equals, so positions match within 1e-5
        // rather than exactly.
        Assert.Equal(stopped, cub().transform.position);
        steps(2);
        Assert.True(playing("wolf_walk"));
        steps(100);
        Assert.Equal(post, cub().transform.position);
        Assert.True(playing("wolf_idle"));
    }

    [Fact]
    public void ANewChaseWithinTenSecondsIsNotCutShortByTheLastTimer()
    {
        main();
        cub().chaseAnimal(GameObject.Find("Deer").transform);
        cub().stopChasing();
        steps(50);
        GameObject lion = GameObject.Find("Lion");
        cub().chaseAnimal(lion.transform);
        // The first chase stopped at 0 s and the new one began at 5 s; at 11 s, past the first 10
        // s wait, takePos is still false and the cub has reached the lion.
        steps(60);
        Assert.False(cub().takePos);
        Assert.Equal(lion.transform.position, cub().transform.position);
    }

    [Fact]
    public void ContactWithoutChaseIsNoAttackAndAttackOutranksReturning()
    {
        main();
        cub().gameObject.SendMessage("OnCollisionEnter", new Collision(GameObject.Find("Lion")));
        Assert.False(cub().attack);
        // Leaving it starts no chase either: the cub has no enemy to run at.
        cub().gameObject.SendMessage("OnCollisionExit", new Collision(GameObject.Find("Lion")));
        Assert.False(cub().follow);
        Engine.Step(0.1f);
        Assert.True(playing("wolf_idle"));
        cub().transform.position = new Vector3(5, 0, 5);
        // Forcing attack on at (5, 0, 5), away from the post, keeps the cub there and plays the
        // attack clip.
        cub().attack = true;
        Engine.Step(0.1f);
        Assert.Equal(new Vector3(5, 0, 5), cub().transform.position);
        Assert.True(playing("wolf_attack2"));
    }

    [Fact]
    public void FinishStopsTheCubAndLeavingItSendsItBack()
    {
        main();
        GameObject finish = new GameObject("finish") { tag = "Finish" };
        cub().chaseAnimal(GameObject.Find("Bear").transform);
        steps(5);
        cub().gameObject.SendMessage("OnCollisionEnter", new Collision(finish));
        // Touching an object tagged Finish clears all three flags, and the next 0.5 s leave the
        // cub where it is.
        Assert.False(cub().follow || cub().takePos || cub().attack);
        Vector3 held = cub().transform.position;
        steps(5);
        Assert.Equal(held, cub().transform.position);
        cub().gameObject.SendMessage("OnCollisionExit", new Collision(finish));
        Assert.True(cub().takePos);
        steps(50);
        Assert.Equal(post, cub().transform.position);
    }

    [Fact]
    public void ChildTriggerHoldsTheReturnWhileTheCubIsInside()
    {
        main();
        GameObject trigger = GameObject.Find("cubTrigger");
        Collider collider = cub().GetComponent<Collider>();
        cub().transform.position = new Vector3(4, 0, 4);
        trigger.SendMessage("OnTriggerEnter", collider);
        // Entering the child trigger starts no return; with takePos forced on, staying inside
        // holds the cub for 0.5 s, and leaving lets it move on the next frame.
        Assert.False(cub().takePos);
        cub().takePos = true;
        trigger.SendMessage("OnTriggerStay", collider);
        steps(5);
        Assert.Equal(new Vector3(4, 0, 4), cub().transform.position);
        trigger.SendMessage("OnTriggerExit", collider);
        Assert.True(cub().takePos);
        steps(1);
        Assert.NotEqual(new Vector3(4, 0, 4), cub().transform.position);
    }
}
