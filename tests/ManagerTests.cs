/*
 * Exercises Manager's kill handling: InstanceDieAnim with an animal index hides that animal's
 * image, drops its corpse, adds its points to saved progress and checks the saved quest chain. The
 * quest lives under "quest_number" and shows as "n / 20" with up to three animal slots, each with
 * a texture and a count; progress lives under "progressreport" and "levelreport".
 */
using UnityEngine;
using Xunit;

public class ManagerTests : Game
{
    /// <summary>
    /// Each index is killed in turn at (0, 0, 1) with no rotation; a repeated index counts as a
    /// separate kill.
    /// </summary>
    static void kill(Manager manager, params int[] animals)
    {
        foreach (int animal in animals)
            manager.InstanceDieAnim(animal, Vector3.forward, Quaternion.identity);
    }

    /// <summary>
    /// The quest number is saved before main loads the scene, because its start draws the quest.
    /// </summary>
    static Manager mainAtQuest(int quest)
    {
        PlayerPrefs.SetInt("quest_number", quest);
        return main();
    }

    [Fact]
    public void KillHidesTheImageLeavesACorpseChecksTheQuestAndAddsPoints()
    {
        Manager manager = main();
        manager.InstanceDieAnim(0, new Vector3(3, 0, 4), Quaternion.identity);
        Assert.False(manager.animimg[0].activeSelf);
        Assert.Equal(new Vector3(3, 0, 4), GameObject.Find("DeerDead(Clone)").transform.position);
        Assert.Equal("2 / 20", manager.questTxt0.text);
        // The deer gives 5 points: progressreport holds 5 and the text shows it doubled.
        Assert.Equal("10%", manager.progreeText.text);
        Assert.Equal(5, PlayerPrefs.GetInt("progressreport"));
    }

    [Fact]
    public void ProgressRollsOverPastFiftyIntoOneLevelKeptAcrossLoads()
    {
        PlayerPrefs.SetInt("progressreport", 45);
        PlayerPrefs.SetInt("levelreport", 2);
        Manager manager = main();
        Assert.Equal("90%", manager.progreeText.text);
        kill(manager, 0);
        Assert.Equal("100%", manager.progreeText.text);
        Assert.Equal(2, PlayerPrefs.GetInt("levelreport"));
        kill(manager, 4);
        // From 45, the deer's 5 makes exactly 50, shown as "100%" with the level unchanged; the
        // rabbit's 3 then makes 53, which rolls over to 3, shown "6%", and raises the level to 3.
        Assert.Equal("6%", manager.progreeText.text);
        Assert.Equal(3, PlayerPrefs.GetInt("progressreport"));
        Assert.Equal(3, PlayerPrefs.GetInt("levelreport"));
    }

    [Fact]
    public void SavedQuestIsDrawnOnStart()
    {
        Manager manager = mainAtQuest(13);
        Assert.Equal("13 / 20", manager.questTxt0.text);
        Assert.Same(manager.animTexture[2], manager.questImg3.texture);
        Assert.True(manager.questTxt3.enabled);
        Assert.Equal("0 / 1", manager.questTxt3.text);
        Engine.Reset();
        // After Engine.Reset the saved quest is gone, so the next load shows quest 1.
        Assert.Equal("1 / 20", main().questTxt0.text);
    }

    [Fact]
    public void SingleQuestAdvancesOnlyOnItsAnimal()
    {
        Manager manager = main();
        kill(manager, 1);
        Assert.Equal("1 / 20", manager.questTxt0.text);
        kill(manager, 0);
        Assert.Equal("2 / 20", manager.questTxt0.text);
        Assert.Equal(2, PlayerPrefs.GetInt("quest_number"));
        Assert.Same(manager.animTexture[4], manager.questImg1.texture);
        Assert.Equal("0 / 1", manager.questTxt1.text);
    }

    [Fact]
    public void PairQuestMarksEachKillAndResetsTheSlotsForTheNext()
    {
        Manager manager = mainAtQuest(9);
        Assert.True(manager.questTxt2.enabled && !manager.questTxt3.enabled);
        // A second deer does not fill the other slot: slot one reads "1 / 1", slot two stays "0 /
        // 1", and the quest holds at 9 until animal 1 falls.
        kill(manager, 0, 0);
        Assert.Equal("1 / 1", manager.questTxt1.text);
        Assert.Equal("0 / 1", manager.questTxt2.text);
        Assert.Equal("9 / 20", manager.questTxt0.text);
        kill(manager, 1);
        Assert.Equal("10 / 20", manager.questTxt0.text);
        Assert.Equal("0 / 1", manager.questTxt1.text);
        Assert.Equal("0 / 1", manager.questTxt2.text);
        Assert.Same(manager.animTexture[3], manager.questImg2.texture);
    }

    [Fact]
    public void TripleQuestNeedsAllThree()
    {
        Manager manager = mainAtQuest(13);
        kill(manager, 0, 1);
        Assert.Equal("13 / 20", manager.questTxt0.text);
        kill(manager, 2);
        Assert.Equal("14 / 20", manager.questTxt0.text);
        Assert.Same(manager.animTexture[5], manager.questImg3.texture);
    }

    [Fact]
    public void TheKillThatEndsAQuestDoesNotCountForTheNext()
    {
        Manager manager = mainAtQuest(14);
        // The kill of animal 5 that completes quest 14 leaves quest 15's first slot at "0 / 1".
        kill(manager, 3, 4, 5);
        Assert.Equal("15 / 20", manager.questTxt0.text);
        Assert.Equal("0 / 1", manager.questTxt1.text);
        kill(manager, 6, 7, 5);
        Assert.Equal("16 / 20", manager.questTxt0.text);
        Assert.Equal("0 / 1", manager.questTxt3.text);
        kill(manager, 3, 4, 4, 5);
        Assert.Equal("17 / 20", manager.questTxt0.text);
        Assert.Equal("0 / 2", manager.questTxt2.text);
    }

    [Fact]
    public void TwoKillQuestCountsToTwo()
    {
        Manager manager = mainAtQuest(16);
        Assert.Equal("0 / 2", manager.questTxt2.text);
        kill(manager, 3, 4, 5);
        // Quest 16's second slot counts to 2: one kill of animal 4 gives "1 / 2" and a second
        // completes the quest.
        Assert.Equal("1 / 2", manager.questTxt2.text);
        Assert.Equal("16 / 20", manager.questTxt0.text);
        kill(manager, 4);
        Assert.Equal("17 / 20", manager.questTxt0.text);
        Assert.Equal("0 / 2", manager.questTxt1.text);
    }

    [Fact]
    public void ChainWrapsToQuestOneAfterTwenty()
    {
        Manager manager = mainAtQuest(20);
        kill(manager, 1, 1, 5, 5, 7);
        Assert.Equal("2 / 2", manager.questTxt2.text);
        Assert.Equal("1 / 2", manager.questTxt3.text);
        kill(manager, 7);
        // The last kill of quest 20 wraps the chain to 0, shown "0 / 20" with the second image and
        // third count hidden; animal 6 then moves it to 1 and the deer to 2.
        Assert.Equal("0 / 20", manager.questTxt0.text);
        Assert.Equal(0, PlayerPrefs.GetInt("quest_number"));
        Assert.False(manager.questImg2.enabled || manager.questTxt3.enabled);
        kill(manager, 6);
        Assert.Equal("1 / 20", manager.questTxt0.text);
        kill(manager, 0);
        Assert.Equal("2 / 20", manager.questTxt0.text);
    }

    [Fact]
    public void CorpseIsRemovedTwentySecondsAfterItStarts()
    {
        Manager manager = main();
        kill(manager, 2);
        // 195 frames is 19.5 s with the bear's corpse still there; ten more make 20.5 s, and it is
        // gone with dieAnim[2] inactive.
        steps(195);
        Assert.NotNull(GameObject.Find("BearDead(Clone)"));
        steps(10);
        Assert.Null(GameObject.Find("BearDead(Clone)"));
        Assert.False(manager.dieAnim[2].activeSelf);
    }

    [Fact]
    public void PauseAsksAdMasterForAnInterstitial()
    {
        Manager manager = main();
        ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.HomeScreen);
        manager.onPauseClick();
        steps(2);
        // Two frames, 0.2 s, are enough for the interstitial to show and mute the listener.
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void MapCameraFollowsItsTargetAtItsOwnHeight()
    {
        main(1);
        GameObject.Find("wolf").transform.position = new Vector3(5, 3, 7);
        Engine.Step(0.1f);
        // The camera takes the target's x and z and keeps its own height of 40.
        Assert.Equal(new Vector3(5, 40, 7), GameObject.Find("mapCamera").transform.position);
    }
}
