using UnityEngine;
using Xunit;

public class HuntTests : Game
{
    [Fact]
    public void KillRewardAdvancesQuestAndProgress()
    {
        Manager manager = main();
        manager.InstanceDieAnim(0, new Vector3(3, 0, 4), Quaternion.identity);
        Assert.Equal("2 / 20", manager.questTxt0.text);
        Assert.Equal(2, PlayerPrefs.GetInt("quest_number"));
        Assert.Equal("10%", manager.progreeText.text);
        Assert.False(manager.animimg[0].activeSelf);
        Assert.Equal(new Vector3(3, 0, 4), GameObject.Find("DeerDead(Clone)").transform.position);
    }
}
