/*
 * Plays the stacking game through Scene and checks its mechanics: a piece sliding back and forth
 * until a tap drops it, scoring and spawning, a drop clear of the stack ending the round,
 * score-based colours, and the background and fade effects. Colours are compared by the summed
 * difference of their red, green and blue parts, and Alpha reads a fader's private alpha field by
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Scene;

public class GameTests
{
    static Color Colour(GameObject obj) => obj.GetComponent<Renderer>().material.color;
    /// <summary>
    /// For example, (1, 0, 0) against (0.5, 0.5, 0) gives 0.5 + 0.5 + 0 = 1.
    /// </summary>
    static float Distance(Color a, Color b) => Math.Abs(a.r - b.r) + Math.Abs(a.g - b.g) + Math.Abs(a.b - b.b);

    [Fact]
    public void Piece_slides_right_turns_once_past_four_and_a_tap_drops_it()
    {
        Start();
        var piece = Piece;
        var xs = new List<float>();
        // Samples every 0.02 s over 1.5 s of movement.
        for (int i = 0; i < 75; i++)
        {
            Play("wait 0.02");
            xs.Add(piece.transform.position.x);
        }
        int turn = xs.IndexOf(xs.Max());
        Assert.InRange(xs.Max(), 4.0001f, 4.08f);
        // Strictly rising up to the peak and strictly falling after it means exactly one turn,
        // just past x = 4.
        Assert.True(xs.Take(turn).Zip(xs.Skip(1)).All(p => p.Second > p.First));
        Assert.True(xs.Skip(turn).Zip(xs.Skip(turn + 1)).All(p => p.Second < p.First));

        Play("tap");
        float x = piece.transform.position.x, y = piece.transform.position.y;
        Play("wait 0.2");
        // A dropped piece is tagged Player and loses its Box, so it stops sliding and falls
        // straight down.
        Assert.Equal("Player", piece.tag);
        Assert.Null(piece.GetComponent<Box>());
        Assert.Equal(x, piece.transform.position.x);
        Assert.InRange(y - piece.transform.position.y, 0.15f, 0.3f);
    }

    [Fact]
    public void Each_tap_scores_spawns_one_piece_height_up_and_counts_drops_over_the_piece_below()
    {
        Start();
        var first = Piece;
        Play("tap");
        var second = Piece;
        Assert.Equal((1, 1), (Score, PlayerPrefs.GetInt("Perfect")));
        // The next piece spawns at y 3.5 and each later one half a unit higher.
        Assert.Equal(3.5f, second.transform.position.y);

        Play("wait 0.3", "tap");
        // The second drop, 0.3 s into the slide, scores but is not a perfect.
        Assert.Equal((2, 1), (Score, PlayerPrefs.GetInt("Perfect")));
        Assert.Equal(4f, Piece.transform.position.y);

        Play("wait 1.5");
        Assert.True(DoIt);
        // Once settled, the pieces rest 0.5 apart, one piece height.
        Assert.Equal(0.75f, first.transform.position.y, 3);
        Assert.Equal(1.25f, second.transform.position.y, 3);
    }

    [Fact]
    public void A_piece_dropped_clear_of_the_stack_ends_the_round()
    {
        Start();
        Die();
        Assert.Equal(1, Score);
        Assert.Contains(GameObject.FindGameObjectsWithTag("listner"), l => l.GetComponent<GameOver>().gameOver);
        Play("wait 0.02");
        // One frame after the miss no sliding piece exists, and later taps neither spawn nor
        // score.
        Assert.Null(Piece);

        Play("tap", "wait 1");
        Assert.Equal(1, Score);
        Assert.Null(Piece);
    }

    [Fact]
    public void Colours_follow_the_score_band_blend_at_ten_and_ease_back_to_col1_after_the_round()
    {
        Start();
        var plane = GameObject.FindWithTag("Plane");
        var colours = Piece.GetComponent<ColorChange>();
        Play("tap", "wait 0.1");
        // Below a score of 10 the piece and plane both use col1.
        Assert.Equal(colours.col1, Colour(Piece));
        Assert.Equal(colours.col1, Colour(plane));

        for (int i = 1; i < 10; i++) Play("tap");
        Play("wait 0.3");
        Assert.Equal(10, Score);
        float fromCol1 = Distance(Colour(Piece), colours.col1);
        // At 10 the colour lies strictly between col1 and col2, and the plane matches the piece.
        Assert.InRange(fromCol1, 0.01f, Distance(colours.col1, colours.col2) - 0.01f);
        Assert.Equal(Colour(Piece), Colour(plane));

        Play("tap", "wait 0.02");
        Assert.Equal(colours.col2, Colour(Piece));
        Assert.Equal(colours.col2, Colour(plane));

        Die();
        Play("wait 3");
        // After the round ends the plane eases back to col1 within 0.01.
        Assert.True(Distance(Colour(plane), colours.col1) < 0.01f);
    }

    static float Alpha(MonoBehaviour fader) =>
        (float)fader.GetType().GetField("alpha", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fader);

    [Fact]
    public void Lerps_swings_between_its_colours_and_the_faders_clear_and_cover_again()
    {
        Start();
        var lerps = GameObject.Find("Background").GetComponent<Lerps>();
        var fading = Get<Fading>("MainCamera");
        var fading1 = Get<Fading1>("gm");
        Assert.Equal(lerps.color1, Colour(lerps.gameObject));
        Assert.Equal(0, Alpha(fading));
        // The main fader starts clear; BeginFade returns the values asserted for directions -1 and
        // 1.
        Assert.Equal(100, fading.BeginFade(-1));

        Play("wait 1");
        Assert.True(Distance(Colour(lerps.gameObject), lerps.color2) < 0.01f);
        Assert.Equal(0, Alpha(fading1));
        Play("wait 1");
        Assert.True(Distance(Colour(lerps.gameObject), lerps.color1) < 0.01f);

        Assert.Equal(1.5f, fading.BeginFade(1));
        Assert.Equal(1.5f, fading1.BeginFade(1));
        Play("wait 0.3");
        // Both faders cover at the same rate, reaching full alpha within 0.7 s.
        Assert.InRange(Alpha(fading), 0.4f, 0.5f);
        Assert.InRange(Alpha(fading1), 0.4f, 0.5f);
        Play("wait 0.4");
        Assert.Equal(1, Alpha(fading));
        Assert.Equal(1, Alpha(fading1));
    }
}
