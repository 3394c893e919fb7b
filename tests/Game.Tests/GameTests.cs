/*
 * Plays the Juego scene frame by frame and checks the countdown, movement and animation states,
 * hazards, pickups, the rising Limite, the death panel and best score, levels built from saved
 * files, and sprite frames. Many tests start from Play, which waits out the countdown and can add
 * rows to the level through GeneralLvl.Cargar, while the rest load Juego directly or use TestRun.
 * Results are read from the Player's Animator integer and SpriteRenderer, the Vidas icons, the
 * children of Lvl and the UI dumps.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests : SceneTest
{
    /// <summary>
    /// The asserts below read 0 as standing, 1 as running, 2 as rising, 3 as falling and 4 as hit.
    /// </summary>
    static int Estado { get { return Find("Player").GetComponent<Animator>().GetInteger(Config.nAnimacion); } }
    static SpriteRenderer PlayerSprite { get { return Find("Player").GetComponent<SpriteRenderer>(); } }

    /// <summary>Juego after Go!, with the given rows added to the starting level.</summary>
    void Play(string rows = null)
    {
        // The countdown shows Ready!, Steady! and Go! by frames 35, 65 and 95, so after 100 frames
        // play has started.
        Load("Juego");
        Do("wait 100");
        if (rows == null) return;
        WriteLevel("extra", rows);
        Find("Generador").GetComponent<GeneralLvl>().Cargar(Path.Combine(LevelsDir, "extra.smq"));
    }

    [Fact]
    public void JuegoCountsDownThenShowsThePlayerAtTheSalidaAndStartsTheLimite()
    {
        Load("Juego");
        Do("wait 35");
        Assert.Contains("text \"Ready!\"", Show("TextoEspera"));
        Assert.False(Visible("Player"));
        Do("wait 30");
        Assert.Contains("text \"Steady!\"", Show("TextoEspera"));
        Assert.False(Find("Limite").GetComponent<SubirLimite>().enabled);
        Do("wait 30");
        Assert.Contains("text \"Go!\"", Show("TextoEspera"));
        // At Go! the player appears at the starting level's Salida, (1, 1), and the Limite starts
        // rising.
        Assert.Equal(new Vector3(1, 1, 0), Pos("Player"));
        Assert.True(Find("Limite").GetComponent<SubirLimite>().enabled);
        Assert.Equal(3, Count("Vidas", "IconoVida"));
        Assert.Contains("text \"Level 0\"", Show("Puntuacion"));
    }

    [Fact]
    public void TheLevelLabelFollowsTheSavedLanguage()
    {
        // A saved language value of 1 switches the label from Level to Nivel.
        PlayerPrefs.SetFloat(Config.prefIdioma, 1);
        Load("Juego");
        Assert.Contains("text \"Nivel 0\"", Show("Puntuacion"));
    }

    [Fact]
    public void TheMetaScoresAndBuildsASavedLevel()
    {
        Load("Juego");
        // Running right for 60 frames reaches the starting level's Meta, which scores a level and
        // rebuilds it with the Salida again at (1, 1).
        Do("wait 100", "axis Horizontal 1", "wait 60", "axis Horizontal 0", "wait 1");
        Assert.Contains("text \"Level 1\"", Show("Puntuacion"));
        Assert.Contains("1_Salida(Clone) [Respawn] (1, 1, 0)", Show("Lvl"));

        // With a level saved on disk, the next level built is that one: its Salida at (2, 4) and
        // its Vida appear, and nothing remains at (14, 1, 0).
        WriteLevel("uno", "0,0,3,0; 0,1,3,0; 0,2,3,0; 0,3,3,0; 0,4,3,0; 0,5,3,0; 1,2,4,0; 2,15,4,0; 6,3.5,6,0;");
        Load("Juego");
        Do("wait 400");
        // The 400 frames let the Limite climb above -5, so its reset to (8, -5, 0) after scoring
        // shows.
        Assert.True(Pos("Limite").y > -5);
        Do("axis Horizontal 1", "wait 60", "axis Horizontal 0", "wait 1");
        Assert.Contains("text \"Level 1\"", Show("Puntuacion"));
        Assert.Contains("1_Salida(Clone) [Respawn] (2, 4, 0)", Show("Lvl"));
        Assert.Contains("6_Vida(Clone) (3.5, 6, 0)", Show("Lvl"));
        Assert.DoesNotContain("(14, 1, 0)", Show("Lvl"));
        Assert.Equal(4, Pos("Player").y);
        Assert.InRange(Pos("Player").x, 2, 5);
        Assert.Equal(new Vector3(8, -5, 0), Pos("Limite"));
        // The rebuilt level also sets the Limite speed to 0.6, read from its private velocidad
        // field.
        Assert.Equal(0.6f, Field<float>(Find("Limite").GetComponent<SubirLimite>(), "velocidad"), 3);
    }

    [Fact]
    public void AxisAndJumpDriveIdleRunJumpAndFall()
    {
        Play();
        Assert.Equal(0, Estado);
        Do("axis Horizontal 1", "wait 5");
        Assert.Equal(1, Estado);
        // Five frames at full axis already carry the player past x 1.5 from its start at 1.
        Assert.True(Pos("Player").x > 1.5f);
        Do("axis Horizontal 0", "button Jump 1", "wait 3", "button Jump 0");
        Assert.Equal(2, Estado);
        float top = 0;
        var seen = new HashSet<int>();
        for (int i = 0; i < 60; i++)
        {
            Do("wait 1");
            top = System.Math.Max(top, Pos("Player").y);
            seen.Add(Estado);
        }
        // From the ground at y 1 the jump peaks between 4 and 4.2, about three units, passes
        // through falling state 3 and ends standing at y 1 again.
        Assert.InRange(top, 4, 4.2f);
        Assert.Contains(3, seen);
        Assert.Equal(0, Estado);
        Assert.Equal(1, Pos("Player").y);
    }

    [Fact]
    public void ACeilingEndsTheJump()
    {
        // With the (0, 1, 5) row in place, the jump turns to falling state 3 no higher than 4.01,
        // below the 4 to 4.2 peak of a free jump.
        TestRun((0, 1, 5));
        Do("button Jump 1", "wait 2", "button Jump 0", "wait 10");
        Assert.Equal(3, Estado);
        Assert.InRange(Pos("Player").y, 3, 4.01f);
    }

    [Fact]
    public void OnAndroidTheControlesMovilButtonsMoveAndJump()
    {
        Load("Juego", RuntimePlatform.Android);
        Do("wait 100");
        Assert.True(Visible("ControlesMovil"));
        // The axis points left, yet Derecha carries the player right past x 2; Parar then Saltar
        // starts a jump.
        Do("axis Horizontal -1", "click Derecha", "wait 10");
        Assert.True(Pos("Player").x > 2);
        Do("click Parar", "click Saltar", "wait 2");
        Assert.Equal(2, Estado);
    }

    [Fact]
    public void PinchosCostALifeBlinkAndSendThePlayerBack()
    {
        Play("3,5,1,0;");
        Do("axis Horizontal 1");
        // The loop stops on the first frame a life icon is gone, at most 14 frames in, so hit
        // state 4 is still showing.
        for (int i = 0; i < 14 && Count("Vidas", "IconoVida") == 3; i++) Do("wait 1");
        Assert.Equal(4, Estado);
        Do("axis Horizontal 0");
        Assert.Equal(2, Count("Vidas", "IconoVida"));
        Assert.True(Pos("Player").x < 2);
        // After the hit getEstadoChocar is false while the sprite blinks; about 70 frames later it
        // is true again and the color is back to white.
        Assert.False(PlayerScript.getEstadoChocar());
        Do("wait 20");
        Assert.NotEqual(Color.white, PlayerSprite.color);
        Do("wait 50");
        Assert.True(PlayerScript.getEstadoChocar());
        Assert.Equal(Color.white, PlayerSprite.color);
    }

    [Fact]
    public void AnEnemyHurtsFromTheSideAndDiesWhenFallenOn()
    {
        Play("4,5,1,0; 4,9,1,0;");
        Do("axis Horizontal 1", "wait 14", "axis Horizontal 0");
        // The enemy at x 5 hurts the player from the side; 70 more frames pass, the span the
        // Pinchos test shows before getEstadoChocar is true again, before the player is dropped on
        // the other enemy.
        Assert.Equal(2, Count("Vidas", "IconoVida"));
        Do("wait 70");
        var lvl = Find("Lvl").transform;
        // The last child of Lvl is taken as the enemy added last.
        var enemigo = lvl.GetChild(lvl.childCount - 1);
        Find("Player").transform.position = enemigo.position + new Vector3(0, 2, 0);
        Do("wait 12");
        Assert.Equal(2, Estado);
        Assert.Equal(2, Count("Vidas", "IconoVida"));
        // Landing on it bounces the player into state 2 without losing a life, and Unity's null
        // check on the destroyed object's Transform shows it is gone.
        Assert.True(enemigo == null);
    }

    [Fact]
    public void VidaAddsALifeAndInvulnerabilidadProtects()
    {
        // The Vida at x 3 raises the lives to 4 and the Invulnerabilidad at x 4 keeps the Pinchos
        // at x 5 from taking one; both pickups leave Lvl.
        Play("6,3,1,0; 7,4,1,0; 3,5,1,0;");
        Do("axis Horizontal 1", "wait 20", "axis Horizontal 0");
        Assert.Equal(4, Count("Vidas", "IconoVida"));
        Assert.False(PlayerScript.getEstadoChocar());
        Assert.True(Pos("Player").x > 5);
        Assert.DoesNotContain("6_Vida", Show("Lvl"));
        Assert.DoesNotContain("7_Invulnerabilidad", Show("Lvl"));
    }

    [Fact]
    public void TheRisingLimiteShowsTheDeathPanelWithTheBestScore()
    {
        PlayerPrefs.SetFloat(Config.prefPuntuacion, 5);
        Load("Juego");
        // The idle player is reached by the rising Limite between frames 700 and 800, which shows
        // score 0 against the saved best of 5 and pauses time.
        Do("wait 700");
        Assert.False(Visible("Muerte"));
        Do("wait 100");
        Assert.Contains("text \"Score: 0 / Best score: 5\"", Show("Muerte"));
        Assert.Equal(0, Time.timeScale);
        Do("click Reintentar");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Visible("Muerte"));
    }

    [Fact]
    public void NoLivesLeftShowsTheDeathPanelAndKeepsANewBestScore()
    {
        Play();
        Find("UI").GetComponent<PlayerUI>().sumarPuntuacion();
        // setEstadoChocar(true) between the two SimpleDie calls lets the second hit count; the
        // panel then shows a score of 1, which becomes the best and is written to PlayerPrefs.txt.
        PlayerScript.SimpleDie(2);
        PlayerScript.setEstadoChocar(true);
        PlayerScript.SimpleDie(2);
        Do("wait 1");
        Assert.Contains("text \"Score: 1 / Best score: 1\"", Show("Muerte"));
        Assert.Contains("puntuacion=1", File.ReadAllText(Path.Combine(dir, "PlayerPrefs.txt")));
        Do("click Menu");
        Assert.True(Visible("Jugar"));
    }

    [Fact]
    public void ThePlayedLevelsObjectsMoveAndShoot()
    {
        // Rows add blocks 9, 10, 4 and 5; with no input the player still shifts about one unit in
        // 130 frames, the enemy walks and faces both ways, the Plataforma's z changes and two
        // Disparo objects are found among the roots.
        Play("9,1,0,0; 10,6,6,0; 4,7,5,0; 5,8,5,0;");
        float x = Pos("Player").x;
        var flips = new HashSet<bool>();
        var enemy = Find("4_Enemigo(Clone)").transform;
        float enemyX = enemy.position.x, plataformaZ = Pos("10_Plataforma(Clone)").z;
        for (int i = 0; i < 130; i++)
        {
            Do("wait 1");
            flips.Add(enemy.GetComponent<SpriteRenderer>().flipX);
        }
        Assert.InRange(Pos("Player").x - x, 0.9f, 1.2f);
        Assert.NotEqual(enemyX, enemy.position.x);
        Assert.Equal(2, flips.Count);
        Assert.NotEqual(plataformaZ, Pos("10_Plataforma(Clone)").z);
        int shots = 0;
        foreach (var g in Engine.Roots()) if (g.name == "Disparo(Clone)") shots++;
        Assert.Equal(2, shots);
    }

    [Fact]
    public void ReboteLaunchesAndACheckpointBecomesTheRespawn()
    {
        // Passing the Checkpoint at x 3 makes it the current respawn and switches the Salida to
        // its inactive sprite; the Pinchos at x 11 then cost a life and send the player back to
        // (3, 1).
        Play("11,3,1,0; 3,11,1,0; 8,6,3,0;");
        Do("axis Horizontal 1", "wait 10");
        Assert.Same(Find("11_Checkpoint(Clone)").GetComponent<MoverRespawn>(), MoverRespawn.currentRespawn);
        Assert.Contains("sprite RespawnInactivo", Show("1_Salida(Clone)"));
        Do("wait 28", "axis Horizontal 0");
        Assert.Equal(2, Count("Vidas", "IconoVida"));
        Assert.Equal(new Vector3(3, 1, 0), Pos("Player"));
        // Dropped at (6, 6) above the Rebote at (6, 3), the player is launched into state 2 and
        // rises above y 5.
        Find("Player").transform.position = new Vector3(6, 6, 0);
        Do("wait 20");
        Assert.Equal(2, Estado);
        Do("wait 10");
        Assert.True(Pos("Player").y > 5);
    }

    [Fact]
    public void SpritesStepThroughTheirSets()
    {
        Play();
        var bandera = Find("2_Meta(Clone)").GetComponent<SpriteRenderer>();
        var frames = new List<string>();
        for (int i = 0; i < 50; i++)
        {
            Do("wait 1");
            if (frames.Count == 0 || frames[frames.Count - 1] != bandera.sprite.name) frames.Add(bandera.sprite.name);
        }
        // The last five frame changes of the Meta flag run Bandera_1, Bandera_2, Bandera_0 and
        // again, so the set wraps around.
        Assert.Equal(new[] { "Bandera_1", "Bandera_2", "Bandera_0", "Bandera_1", "Bandera_2" }, frames.GetRange(frames.Count - 5, 5));

        // Running, rising and falling each switch the player to its own sprite set.
        Do("axis Horizontal 1", "wait 15");
        Assert.StartsWith("Movimiento_", PlayerSprite.sprite.name);
        Do("button Jump 1", "wait 12", "button Jump 0");
        Assert.StartsWith("Subida_", PlayerSprite.sprite.name);
        Do("wait 30");
        Assert.StartsWith("Bajando_", PlayerSprite.sprite.name);
    }
}
