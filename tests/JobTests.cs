/*
 * Drives the example's Main through a redirected console and checks the state line it prints after
 * each typed line, so a test finds the result of its nth line at output[n]. Play feeds the lines
 * and captures what Main prints, Sort builds the clicks for a game, and Shown splits a state line
 * into the scene name and its shown objects. The tests cover the title panels, the countdown, item
 * messages, scoring for each choice, the wall slides, the result bands, retry and quit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so that the tests run one at a time: the score and the stand-in's records are static.
public class JobTests
{
    /// <summary>
    /// The suffixes of the item buttons in the order they are sorted, three to a wall; "Ryuboku"
    /// keeps its capital as the button name does.
    /// </summary>
    static readonly string[] Items = { "gyunyu", "tessyu", "resheet", "otiba", "huton", "sitai", "Ryuboku", "touki", "kinzoku", "kami", "akikan", "nama" };
    // The best choice of each item: 8, 8, 9, 8, 8, 8, 9, 9, 9, 9, 8 and 9 points.
    static readonly string[] Best = { "Recycle", "Recycle", "Trust", "Trust", "Reuse", "Trust", "Reuse", "Recycle", "Recycle", "Recycle", "Recycle", "Trust" };

    // Types the lines into the example and returns what it prints, one line for each.
    static string[] Play(IEnumerable<string> lines)
    {
        // Main stops as soon as this static flag is set, so a quit left over from an earlier test
        // would end the next run before it reads a line.
        Application.QuitRequested = false;
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        // When the lines run out, ReadLine returns null and Main returns.
        Console.SetIn(new StringReader(string.Join("\n", lines) + "\n"));
        Console.SetOut(output);
        try
        {
            Program.Main();
        }
        finally
        {
            // Restored even if Main throws, so that the runner's own output is not captured.
            Console.SetOut(console);
        }
        // Main prints one line for each line it reads, including "no button calls" lines;
        // RemoveEmptyEntries drops the empty piece after the last newline.
        return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>
    /// Assert.Contains on this array matches whole items, so "Filter" does not match "Filternext",
    /// and "Timer=45" matches only that exact text.
    /// </summary>
    static string[] Shown(string line) => line.Split(' ');

    // Starts the game and sorts the first count items with one choice, or each with its best; the
    // sort of item i is line 2 + 2i + i/3, after the next button of each cleared wall.
    static List<string> Sort(int count, string choice = null)
    {
        List<string> lines = new List<string> { "PushStartButton" };
        for (int i = 0; i < count; i++)
        {
            if (i > 0 && i % 3 == 0)
            {
                lines.Add("PushButtonnext");
            }
            lines.Add("PushButton" + Items[i]);
            lines.Add("PushButton" + (choice ?? Best[i]));
        }
        return lines;
    }

    [Fact]
    public void StoryShowsEachPanelInTurn()
    {
        string[] output = Play(new[] { "PushSetumeiButton", "PushNextButton", "PushGamenSetumeiButton" });
        Assert.Equal(new[] { "TitleScene StoryScreen", "TitleScene StoryScreen2", "TitleScene SetumeiScreen" }, output);
    }

    [Fact]
    public void StartFromInstructionsResetsTheGame()
    {
        // Setting the static score first lets the check after the start show that the start
        // brought it back to 0.
        GameManager.ClearRitu = 50;
        string[] output = Play(new[] { "PushSetumeiButton", "PushNextButton", "PushGamenSetumeiButton", "PushStartButton", "1" });
        Assert.StartsWith("GameScene ", output[3]);
        Assert.Contains("currentscore=0", Shown(output[4]));
        Assert.Contains("panelWalls", Shown(output[4]));
    }

    [Fact]
    public void CountdownEndsInLastScene()
    {
        // After 1 frame the timer shows 45, and after 61 frames it shows 44. At 2641 frames it
        // still shows 1, and the next frame ends in LastScene because the scene asked for is
        // loaded right after that frame.
        string[] output = Play(new[] { "PushStartButton", "1", "60", "2580", "1" });
        Assert.Contains("Timer=45", Shown(output[1]));
        Assert.Contains("Timer=44", Shown(output[2]));
        Assert.StartsWith("GameScene ", output[3]);
        Assert.Contains("Timer=1", Shown(output[3]));
        Assert.StartsWith("LastScene ", output[4]);
    }

    [Fact]
    public void ClickingAnItemShowsItsMessage()
    {
        string[] shown = Shown(Play(new[] { "PushStartButton", "PushButtonRyuboku" })[1]);
        Assert.Contains("ButtonMessage", shown);
        Assert.Contains("ButtonMessageText=これは流木だ！", shown);
        Assert.Contains("ryuboku", shown);
        Assert.Contains("Filter", shown);
    }

    [Fact]
    public void SortingScoresAndRemovesTheItem()
    {
        string[] output = Play(new[] { "PushSetumeiButton", "PushStartButton", "PushButtongyunyu", "PushButtonRecycle" });
        Assert.Equal(4, output.Length);
        string[] shown = Shown(output[3]);
        Assert.Equal("GameScene", shown[0]);
        Assert.Contains("currentscore=8", shown);
        Assert.DoesNotContain("Buttongyunyu", shown);
        Assert.DoesNotContain("ButtonMessage", shown);
        Assert.DoesNotContain("Filter", shown);
        Assert.DoesNotContain("gyunyu", shown);
    }

    [Fact]
    public void ClosingKeepsTheItem()
    {
        string[] output = Play(new[] { "PushStartButton", "PushButtongyunyu", "PushButtonMessage", "PushButtongyunyu" });
        string[] closed = Shown(output[2]);
        Assert.DoesNotContain("ButtonMessage", closed);
        Assert.DoesNotContain("Filter", closed);
        Assert.DoesNotContain("gyunyu", closed);
        Assert.Contains("Buttongyunyu", closed);
        Assert.Contains("currentscore=0", closed);
        Assert.Contains("ButtonMessage", Shown(output[3]));
    }

    [Fact]
    public void NextButtonSlidesToEachWall()
    {
        // 22 lines in all: the start, 18 item and choice clicks, the two next buttons Sort adds,
        // and the final next. Outputs 6, 13 and 20 follow the third, sixth and ninth sorts.
        List<string> lines = Sort(9);
        lines.Add("PushButtonnext");
        string[] output = Play(lines);
        Assert.Contains("Buttonnext", Shown(output[6]));
        Assert.Contains("panelWalls@-1000", Shown(output[7]));
        Assert.DoesNotContain("Buttonnext", Shown(output[7]));
        Assert.DoesNotContain("Buttonnext", Shown(output[11]));
        Assert.Contains("Buttonnext", Shown(output[13]));
        Assert.Contains("panelWalls@-2000", Shown(output[14]));
        Assert.Contains("panelWalls@-3000", Shown(output[21]));
        Assert.DoesNotContain("StageEndButton", Shown(output[20]));
    }

    [Fact]
    public void EndButtonAfterTheLastWall()
    {
        // The Recycle points in the table below add up to 8 + 8 + 4 + 9 + 9 + 9 + 8 = 55, the
        // result shown.
        List<string> lines = Sort(12, "Recycle");
        lines.Add("PushStageEndButton");
        string[] output = Play(lines);
        Assert.Contains("StageEndButton", Shown(output[^2]));
        Assert.DoesNotContain("Buttonnext", Shown(output[^2]));
        Assert.StartsWith("LastScene ", output[^1]);
        Assert.Contains("NumberText=55", Shown(output[^1]));
    }

    [Fact]
    public void TotalOver100IsHeldAt100AndEndsTheGame()
    {
        // The best points add up to 102. The line after the last sort still shows 93, the total of
        // the first eleven, and the result shows 100.
        List<string> lines = Sort(12);
        lines.Add("60");
        string[] output = Play(lines);
        Assert.Contains("currentscore=93", Shown(output[^2]));
        Assert.Equal("LastScene HukidasiText=僕たちのために掃除を手伝ってくれてありがとう NumberText=100 Filter RetryButton EndButton", output[^1]);
    }

    [Theory]
    [InlineData(1, 8, "Filtersix", "まだまだこれから！もし悔しかったらリトライしてみよう")]
    [InlineData(3, 25, "Filterfifth", "少しきれいになったけどまだまだ汚いね")]
    [InlineData(5, 41, "Filterfourth", "どこがダメだったか、チェックしてリトライしてみよう")]
    [InlineData(8, 67, "Filterthird", "まだまだごみが処理できていないようだね")]
    [InlineData(10, 85, "Filternext", "あと少し…100％を目指してみよう")]
    public void ResultShowsTheBandOfTheScore(int count, int score, string panel, string message)
    {
        // Each score is the running sum of the best points. 2700 frames outlasts the 2642 that the
        // countdown test needs to reach LastScene.
        List<string> lines = Sort(count);
        lines.Add("2700");
        Assert.Equal($"LastScene HukidasiText={message} NumberText={score} {panel} RetryButton EndButton", Play(lines)[^1]);
    }

    [Fact]
    public void EachChoiceScoresItsPointsForEachItem()
    {
        Dictionary<string, int[]> points = new Dictionary<string, int[]>
        {
            ["Recycle"] = new[] { 8, 8, 0, 0, 4, 0, 0, 9, 9, 9, 8, 0 },
            ["Reuse"] = new[] { 4, 4, 0, 0, 8, 0, 9, 0, 0, 8, 0, 0 },
            ["Trust"] = new[] { 0, 0, 9, 8, 4, 8, 4, 0, 0, 0, 0, 9 },
        };
        foreach (KeyValuePair<string, int[]> choice in points)
        {
            // Each choice gets its own run; the start button brings the static score back to 0, so
            // the totals do not carry over.
            string[] output = Play(Sort(12, choice.Key));
            int total = 0;
            for (int i = 0; i < 12; i++)
            {
                total += choice.Value[i];
                Assert.Contains("currentscore=" + total, Shown(output[2 + 2 * i + i / 3]));
            }
        }
    }

    [Fact]
    public void RetryStartsAgainFromZero()
    {
        List<string> lines = Sort(1);
        // Output ^3 follows the countdown, ^2 follows the retry click, and ^1 follows one frame of
        // the new game.
        lines.AddRange(new[] { "2700", "PushRetryButton", "1" });
        string[] output = Play(lines);
        Assert.StartsWith("LastScene ", output[^3]);
        Assert.StartsWith("GameScene ", output[^2]);
        Assert.Contains("currentscore=0", Shown(output[^1]));
        Assert.Contains("Timer=45", Shown(output[^1]));
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        // PushEndButton sets the quit flag, so its frame loop runs no Update but its state line is
        // still printed. The loop then ends, and PushRetryButton is never read.
        string[] output = Play(new[] { "PushStartButton", "2700", "PushEndButton", "PushRetryButton" });
        Assert.Equal(3, output.Length);
        Assert.StartsWith("LastScene ", output[2]);
    }
}
