/*
 * Builds a tennis court and plays matches on it. The court has a manager wired to its texts and
 * panels, two rackets at x = 81 (mom at z -49.5, player at z -61.5), a ball launcher and a
 * boundary trigger. The first test drives the real countdown, serve and return with physics, and
 * scores through the boundary trigger. The second awards points directly through
 * OnBallCollideWithWall, with TowardMom set beforehand, to check the scoring rules. Court must be
 * called inside a Scene and runs one frame before returning.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Tennis with mom.
public class TennisTests
{
    /// <summary>
    /// Each racket's targetX equals its spawn x of 81, and its start marker is placed at its own
    /// spawn point.
    /// </summary>
    static TennisPlayController Racket(string name, float z)
    {
        var racket = Scene.Add<TennisPlayController>(name, new Vector3(81, 0, z));
        racket.targetX = 81;
        racket.targetStartPosition = Scene.Add<Transform>(name + "Start", racket.transform.position);
        return racket;
    }

    static TennisGameManager Court(Scene s, out BallLauncher launcher, out TennisBoundryDetection boundary)
    {
        Scene.Add<ITSCarSpawnerController>("CarSpawner");
        s.Refs.GamePlayUI.AddComponent<Canvas>();
        var m = Scene.Add<TennisGameManager>("TennisManager");
        m.PlayerPosition = Scene.Add<Transform>("CourtSpot", new Vector3(81, 0, -63));
        m.countText = TestHelpers.Ui<Text>("Count");
        m.PlayerScore_Text = TestHelpers.Ui<Text>("PlayerScore");
        m.NPCScore_Text = TestHelpers.Ui<Text>("NPCScore");
        m.WinnerNext = TestHelpers.Ui<Text>("Winner");
        m.ReStartPanel = Scene.Ui("RestartPanel");
        m.StartPanel = Scene.Ui("StartPanel");
        m.PlayUI = Scene.Ui("PlayUI");
        m.tennisUI = Scene.Ui("TennisUI");
        m.ReStartPanel.SetActive(false);
        m.NPC_Controller = Racket("TennisMom", -49.5f);
        m.Player_Controller = Racket("TennisPlayer", -61.5f);
        launcher = m.launcher = Scene.Add<BallLauncher>("Launcher");
        launcher.ball = Scene.Add<Rigidbody>("TennisBall");
        launcher.ball.gameObject.AddComponent<SphereCollider>();
        launcher.target = new GameObject("BallTarget").transform;
        // Both sides share one gravity range vector.
        launcher.npcGravityRange = launcher.playerGravityRange = new Vector3(-18, -14, -10);
        launcher.tennisGameManager = m;
        (boundary = Scene.Add<TennisBoundryDetection>("Boundary")).manager = m;
        EngineHost.Frame();
        return m;
    }

    [Fact]
    public void CountDownServeAndSixPointsWonByThePlayerReportTheWinOnContinue()
    {
        // Global gravity is saved and put back in the finally block, so whatever the match does to
        // it cannot leak into other tests, even when an assertion throws.
        Vector3 gravity = Physics.gravity;
        try
        {
            using (var s = new Scene())
            {
                var m = Court(s, out BallLauncher launcher, out TennisBoundryDetection boundary);
                Rigidbody ball = launcher.ball;
                for (int point = 1; point <= 6; point++)
                {
                    if (point == 1) m.StartGamePlay(); // later points restart from the boundary
                    EngineHost.Run(0.5f);
                    // Half a second into the countdown the display reads "3".
                    Assert.Equal("3", m.countText.text);
                    EngineHost.Run(3);
                    // At 3.5 seconds the countdown is hidden, play UI is shown and the served ball
                    // moves toward negative z.
                    Assert.True(m.PlayUI.activeSelf && !m.countText.gameObject.activeSelf && ball.gameObject.activeSelf && ball.velocity.z < 0);
                    // Steps at most 180 frames of 1/60 s each until TowardMom turns false, so a
                    // missed return cannot hang the test.
                    for (float t = 0; t < 3 && launcher.TowardMom; t += 1f / 60) EngineHost.Frame();
                    Assert.True(!launcher.TowardMom && ball.velocity.z > 0);
                    // The boundary contact is sent directly, and each point goes to the player: "1
                    // 0", "2 0" … "6 0".
                    boundary.SendMessage("OnTriggerEnter", ball.GetComponent<Collider>());
                    Assert.Equal(point + " 0", m.PlayerScore_Text.text + " " + m.NPCScore_Text.text);
                }
                Assert.Equal("You Win", m.WinnerNext.text);
                // Continue after a win completes the quest and hides the tennis UI.
                m.Continue();
                Assert.True(s.Done && !m.tennisUI.activeSelf);
            }
        }
        finally { Physics.gravity = gravity; }
    }

    [Fact]
    public void MatchNeedsSixPointsAndALeadOfTwoAndARestartedMatchLostReportsTheLoss()
    {
        using (var s = new Scene())
        {
            var m = Court(s, out BallLauncher launcher, out _);
            // A wall hit while TowardMom is false scores for the player, and one while it is true
            // scores for the NPC.
            void Point(bool player) { launcher.TowardMom = !player; m.OnBallCollideWithWall(); }
            // Alternating points reach 5-5, and one more gives 6-5, which is not yet a win because
            // the lead is only one.
            for (int i = 0; i < 5; i++) { Point(true); Point(false); }
            Point(true);
            Assert.Equal("6 5", m.PlayerScore_Text.text + " " + m.NPCScore_Text.text);
            Assert.False(m.ReStartPanel.activeSelf);
            // At 7-5 the two-point lead ends the match as a win.
            Point(true);
            Assert.True(m.WinnerNext.text == "You Win" && m.ReStartPanel.activeSelf);
            m.RestartGame();
            Assert.Equal("0 0", m.PlayerScore_Text.text + " " + m.NPCScore_Text.text);
            // After the restart the NPC takes five points with no end. The sixth, at 0-6, is a
            // loss.
            for (int i = 0; i < 5; i++) Point(false);
            Assert.False(m.ReStartPanel.activeSelf);
            Point(false);
            Assert.True(m.WinnerNext.text == "You Lose" && m.ReStartPanel.activeSelf);
            m.Continue();
            // Continue after a loss marks the scene lost.
            Assert.True(s.Lost);
        }
    }
}
