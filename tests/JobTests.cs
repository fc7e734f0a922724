using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One short test for each job in JOBS.md, played from the example's start.
/// </summary>
public class JobTests
{
    [Fact]
    public void PlayButtonShowsLoadingPanelAndLoadsGame()
    {
        string printed = Play.Menu("press btnPlay");
        // The loading panel must appear as well as the game scene, and the player object is found
        // only after the scene is built at the end of the frame.
        Assert.Contains("shown panelLoad", printed);
        Assert.Contains("loaded scene game", printed);
        Assert.NotNull(GameObject.Find("player"));
    }

    [Fact]
    public void LinkButtonOpensUrl()
    {
        Assert.Contains("opened URL https://example.com/", Play.Menu("press btnUrl"));
    }

    [Fact]
    public void LabelReadsSystemLanguage()
    {
        Play.Menu("wait 0.1", SystemLanguage.ChineseSimplified);
        // The language is set before Game.Start, so the title is chosen when the menu is built;
        // the 0.1 s wait gives that a frame to run.
        Assert.Equal("在岛上生存", Play.Get<Text>("title").text);
    }

    [Fact]
    public void OpeningQueuesCrashMessagesAndSetsUpAds()
    {
        Play.Island("wait 0.1");
        Assert.Equal(new[] { "Ohh.. Where I am? My air plane is crashed...", "It on other island. I must go to airplane crash zone." }, Play.Messages);
        Assert.True(Advertisement.isInitialized);
    }

    [Fact]
    public void MessagesShowOldestFirstUntilFadedOut()
    {
        // The first text has 44 characters: it stays 0.75 + 2.2 s between fades of about 0.17 s.
        Play.Island("wait 3.1");
        Assert.Equal(2, Play.Messages.Count);
        // The first text is shown after a fade-in of about 0.17 s and stays 2.95 s, so at 3.1 s it
        // has not yet faded out (about 3.12 s). By 3.5 s its fade-out is over, and it has been
        // dropped from the queue.
        Assert.Equal("Ohh.. Where I am? My air plane is crashed...", Play.Get<Text>("msgText").text);
        Play.Then("wait 0.4");
        Assert.Single(Play.Messages);
        Assert.Equal("It on other island. I must go to airplane crash zone.", Play.Get<Text>("msgText").text);
    }

    [Fact]
    public void WalkingMovesAndFacesAndJumpsFromGround()
    {
        Play.Island("hold btnRight\nwait 0.1");
        // After 0.1 s of walking, the walk animation has moved off its first frame.
        Assert.NotEqual("walk0", Play.Player.sr.sprite.name);
        Play.Then("wait 0.4\nrelease btnRight");
        // The range covers the 0.5 s that btnRight is held.
        Assert.InRange(Play.Player.transform.position.x, 2.3f, 2.7f);
        Assert.False(Play.Player.sr.flipX);
        Play.Then("hold btnLeft\nwait 0.1\nrelease btnLeft");
        Assert.True(Play.Player.sr.flipX);
        // Facing left mirrors the pick point's parent as well as the sprite.
        Assert.Equal(-1, Play.Player.pickAnimPoint.transform.parent.localScale.x);
        // One jump peaks 3.26 above the ground; a second one from the air would go higher.
        Play.Then("hold btnJump\nwait 0.8");
        // The range lies above the ground but below what a second jump from the air would reach,
        // so it shows that holding btnJump jumps only once.
        Assert.InRange(Play.Player.transform.position.y, 4, 5);
    }

    [Fact]
    public void HungerDrainsFoodThenHealthUntilLostAndStill()
    {
        Play.Island("wait 119");
        // Food is close to zero at 119 s, and health is still whole because it drains only once
        // food is gone.
        Assert.InRange(Play.Player.playerFood, 0, 0.02f);
        Assert.Equal(1, Play.Player.playerHealth);
        // A further 122 s of health drain makes 241 s in all, which is past the 120 s of health
        // loss. Holding right afterwards checks that a lost castaway does not move.
        string printed = Play.Then("wait 122\nhold btnRight\nwait 1");
        Assert.Equal(0, Play.Player.playerHealth);
        Assert.True(Play.Player.losePanel.activeSelf);
        Assert.Equal(0, Play.Player.transform.position.x);
        // Each of these lines appears once, so losing is handled a single time, not once per
        // frame.
        Assert.Equal(1, Play.Count(printed, "sound loseSound"));
        Assert.Equal(1, Play.Count(printed, "ad shown"));
    }

    [Fact]
    public void WalkingIntoItemsCollectsThem()
    {
        // At 170 s food is gone and health has lost 50 s of 120; the banana gives back 0.25 of each.
        string printed = Play.Island("wait 170\nhold btnRight\nwait 3\nrelease btnRight\nwait 0.7");
        // Health of 70/120, about 0.58, plus 0.25 gives about 0.83. The range leaves room for the
        // drain that goes on while walking.
        Assert.InRange(Play.Player.playerHealth, 0.8f, 0.85f);
        Assert.InRange(Play.Player.playerFood, 0.2f, 0.25f);
        Assert.Contains("text msgText: A banana picked up", printed);
        // Each item picked up on this walk plays its own collect sound, eight in all.
        Assert.Equal(8, Play.Count(printed, "sound collectSound"));
        Assert.Equal("2", Play.Get<Text>("invWoodNum").text);
        Assert.Equal("2", Play.Get<Text>("invCoalNum").text);
        Assert.NotNull(GameObject.Find("invKotelok"));
        Assert.NotNull(GameObject.Find("invRope"));
        Assert.NotNull(GameObject.Find("btnPick"));
    }

    [Fact]
    public void ThirdPickHitBreaksBoxAndItsItemAppears()
    {
        // After walking 3.1 s right to the box, two hits 0.5 s apart leave it whole.
        Play.Island("hold btnRight\nwait 3.1\nrelease btnRight\npress btnPick\nwait 0.5\npress btnPick\nwait 0.5");
        ItemBox box = Play.Get<ItemBox>("box");
        Assert.Equal("box", box.GetComponent<SpriteRenderer>().sprite.name);
        Play.Then("press btnPick");
        Assert.Equal("boxBroken", box.GetComponent<SpriteRenderer>().sprite.name);
        // The third hit also changes the box's sprite and layer and shows its item one unit above
        // it, checked to one decimal place.
        Assert.Equal(10, box.gameObject.layer);
        Assert.True(box.prefab.activeSelf);
        Assert.Equal(box.transform.position.y + 1, box.prefab.transform.position.y, 1);
        // The castaway waits for the item, then walks right into it to collect the cocoa.
        Play.Then("wait 1\nhold btnRight\nwait 0.5");
        Assert.Equal(1, Play.Get<Inventory>("player").cocoa);
    }

    [Fact]
    public void CampfireThenPotThenEating()
    {
        // The route gathers logs, coal and the pot, builds the campfire at the fire place, then
        // goes away and comes back to build the pot. It then waits 60 s before eating.
        Play.Island("hold btnRight\nwait 2.3\nrelease btnRight\nhold btnLeft\nwait 1.6\nrelease btnLeft\npress btnCreateCampfire\nhold btnLeft\nwait 0.6\nrelease btnLeft\nhold btnRight\nwait 0.5\nrelease btnRight\npress btnCreateKotel\nwait 60");
        BonfireController fire = Play.Get<BonfireController>("firePlace");
        Assert.True(fire.goCampfire.activeSelf);
        Assert.True(fire.goKotel.activeSelf);
        float food = Play.Player.playerFood;
        Play.Then("press btnEat");
        // Eating adds exactly 0.5 food, checked to two decimals, and hides the eat button.
        Assert.Equal(food + 0.5f, Play.Player.playerFood, 2);
        Assert.False(fire.btnEat.activeSelf);
    }

    [Fact]
    public void RaftIsBuiltFromFourLogsAndRope()
    {
        Play.Island(Play.BuildRaft + "wait 0.7");
        Inventory inv = Play.Get<Inventory>("player");
        Assert.True(Play.Get<RaftController>("raftPlace").raft.activeSelf);
        // BuildRaft collects six logs and the rope; the raft uses four logs and the rope, which
        // leaves 2 logs and takes the rope icon away.
        Assert.Equal(2, inv.wood);
        Assert.False(inv.rope);
        Assert.False(inv.invRope.activeSelf);
    }

    [Fact]
    public void RaftCarriesCastawayNineUnits()
    {
        Play.Island(Play.BuildRaft + "hold btnLeft\nwait 0.8\nrelease btnLeft\nwait 3");
        // The raft starts near x = -8 and carries the castaway 9 units, ending near -17, with the
        // castaway kept at the raft's x.
        Assert.InRange(GameObject.Find("raft").transform.position.x, -17.1f, -16.9f);
        Assert.Equal(GameObject.Find("raft").transform.position.x, Play.Player.transform.position.x);
    }

    [Fact]
    public void SignalPistolAtShoreWithShipWins()
    {
        // After the crossing, the castaway walks to the shore, fires twice 1 s apart and waits for
        // the ship. The last walk right checks where the castaway stands after winning.
        string printed = Play.Island(Play.ToCrashZone + "hold btnLeft\nwait 3\nrelease btnLeft\npress btnPistol\nwait 1\npress btnPistol\nwait 12\nhold btnRight\nwait 1");
        Assert.Contains("You win!", Play.Messages);
        Assert.True(Play.Player.winPanel3.activeSelf);
        Assert.True(Play.Player.winMan3.activeSelf);
        // The win shows one ad over the whole run.
        Assert.Equal(1, Play.Count(printed, "ad shown"));
        Assert.InRange(Play.Player.transform.position.x, -41, -39);
    }

    [Fact]
    public void ReloadAndMenuButtonsAfterLosing()
    {
        // 241 s is enough to lose, as in the hunger test; reloading restores full health and hides
        // the lose panel.
        Play.Island("wait 241\npress btnReload\nwait 0.1");
        Assert.Equal(1, Play.Player.playerHealth);
        Assert.False(Play.Player.losePanel.activeSelf);
        string printed = Play.Then("wait 241\npress btnMenu");
        Assert.Contains("loaded scene menu", printed);
        Assert.NotNull(GameObject.Find("btnPlay"));
        // The count covers everything printed since the start, which includes both losses.
        Assert.Equal(3, Play.Count(printed, "ad shown"));
    }

    [Fact]
    public void CaveMovesCastawayBehindWaitPanel()
    {
        Play.Island("hold btnRight\nwait 4.7\nrelease btnRight");
        CaveEnter cave = Play.Get<CaveEnter>("cave");
        Assert.True(cave.btnEnter.activeSelf);
        Play.Then("press btnEnter\nwait 0.1");
        // Entering the cave moves the castaway to the cave's point and swaps the enter button for
        // the wait panel, which is hidden again within 2.5 s.
        Assert.Equal(cave.moveToPoint.position.x, Play.Player.transform.position.x);
        Assert.True(cave.waitPanel.activeSelf);
        Assert.False(cave.btnEnter.activeSelf);
        Play.Then("wait 2.5");
        Assert.False(cave.waitPanel.activeSelf);
    }

    [Fact]
    public void SnakeCrawlsUpHissesAndBites()
    {
        string printed = Play.Island("hold btnRight\nwait 7\nrelease btnRight\nwait 10");
        Assert.Equal(1, Play.Count(printed, "sound snake"));
        Assert.Equal(1, Play.Count(printed, "sound hitSound"));
        // 17 s in, food is still far from empty, so hunger has not yet touched health: the single
        // bite accounts for the 0.05 lost. The snake's fader is back to clear afterwards.
        Assert.Equal(0.95f, Play.Player.playerHealth, 3);
        Assert.Equal(0, Play.Get<Image>("snakeFader").color.a);
    }

    [Fact]
    public void AreaMessageIsQueuedOnEntry()
    {
        Play.Island("hold btnRight\nwait 5.7\nrelease btnRight");
        Assert.Contains("Something rustles in the grass ahead.", Play.Messages);
    }

    [Fact]
    public void TutorialSpotRemovesItsHints()
    {
        string printed = Play.Island("hold btnRight\nwait 0.3");
        // 0.3 s of walking right reaches the tutorial spot, and both hint objects are destroyed.
        Assert.Null(GameObject.Find("hint"));
        Assert.Contains("destroyed hintArrow", printed);
    }

    [Fact]
    public void CameraFollowsHeightAndShiftsAtSpot()
    {
        Play.Island("hold btnLeft\nwait 1\nrelease btnLeft\nhold btnJump\nwait 0.8");
        Transform camera = GameObject.Find("Camera").transform;
        // The spot, reached after 1 s of walking left, fixes the camera's x at -10, while a jump
        // still raises its y.
        Assert.Equal(-10, camera.position.x);
        Assert.True(camera.position.y > 3.6f);
    }

    [Fact]
    public void CloudsWrapWavesKeepUnderCameraRainComesAndGoes()
    {
        Play.Island("hold btnLeft\nwait 1\nrelease btnLeft\nwait 119");
        // After 120 s the cloud is in this range, which it reaches only by wrapping around.
        Assert.InRange(Play.Get<Clouds>("cloud2").transform.position.x, -50, -40);
        WaterAnim water = Play.Get<WaterAnim>("water");
        // The water keeps to the camera's x, -10 here.
        Assert.Equal(-10, water.transform.position.x);
        // Each weather lasts 10 to 60 s, either kind at random.
        string printed = Play.Then("wait 300");
        Assert.Contains("shown rain", printed);
        Assert.Contains("hidden rain", printed);
        // Over 300 s the test expects rain to begin and end at least once; water size is 0.3 while
        // it rains and 0.2 otherwise.
        Assert.Equal(Play.Get<WeatherController>("weather").rainGO.activeSelf ? 0.3f : 0.2f, water.size, 3);
    }
}
