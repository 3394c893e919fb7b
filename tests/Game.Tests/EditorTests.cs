/*
 * Drives the Creacion level-editor scene through clicks, typed text, mouse picks, keys and waits,
 * and checks the results through scene dumps, positions and the .smq files written under
 * LevelsDir. Most tests load Creacion, place blocks by number on grid cells, then exercise one
 * area: the block menu and panels, placing and rotating, test runs started by Generar and Probar,
 * saving, the level list, export and import, and the F12 shortcut. Level files hold one row per
 * block as type, x, y and rotation, each row ending in a semicolon and a newline.
 */
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EditorTests : SceneTest
{
    [Fact]
    public void EditorMenusBuildTheGridAndTheBlockButtons()
    {
        Load("Creacion");
        var rejilla = Find("Rejilla").transform;
        // The grid is 16 columns by 20 rows: the first cell sits at (0, 19) and the last, index
        // 319, at (15, 0), so 16 × 20 = 320 cells.
        Assert.Equal(320, rejilla.childCount);
        Assert.Equal(new Vector3(0, 19, 0), rejilla.GetChild(0).position);
        Assert.Equal(new Vector3(15, 0, 0), rejilla.GetChild(319).position);
        Assert.Equal(12, Find("Content").transform.childCount);
        // Every pop-up panel starts hidden; only button 0 is grey at first.
        foreach (var panel in new[] { "Botones", "Aviso", "DatosSave", "DatosLoad", "DatosErase", "VisibilidadAvisos" })
            Assert.False(Visible(panel), panel);
        Assert.Contains("0 (0, 0, 0) image - grey", Show("Content"));

        // Selecting block 3 greys its button, turns button 0 white and shows Girar; a second click
        // on the same button deselects it, so getNbloque gives -1.
        Do("click 3");
        Assert.Contains("3 (0, 0, 0) image - grey", Show("3"));
        Assert.Contains("image - white", Show("0"));
        Assert.True(Visible("Girar"));
        Assert.Equal(3, Find("MenuCreacion").GetComponent<ListaBotonesCreacion>().getNbloque());
        Do("click 3");
        Assert.Equal(-1, Find("MenuCreacion").GetComponent<ListaBotonesCreacion>().getNbloque());
        Assert.False(Visible("Girar"));
        // Block 6 is chosen without Girar being shown.
        Do("click 6");
        Assert.False(Visible("Girar"));
    }

    [Fact]
    public void VisionBotonesOpensOnePanelAndClosesTheOthers()
    {
        Load("Creacion");
        // Archivo opens the Botones bar, and each Abrir button shows its own Datos panel while
        // hiding the one open before; Bloques toggles the Selector and closes the file panels.
        Do("click Archivo", "click AbrirGuardar");
        Assert.True(Visible("Botones") && Visible("DatosSave"));
        Do("click AbrirExportar");
        Assert.True(Visible("DatosErase") && !Visible("DatosSave") && !Visible("Selector"));
        Do("click Bloques");
        Assert.True(Visible("Selector") && !Visible("DatosErase"));
        Do("click Bloques");
        // A second Bloques click hides the Selector and leaves Botones closed; two Archivo clicks
        // open Botones and close it again.
        Assert.False(Visible("Selector") || Visible("Botones"));
        Do("click Archivo", "click Archivo");
        Assert.False(Visible("Botones"));
    }

    [Fact]
    public void PlacingPutsTheChosenBlockInTheCell()
    {
        Load("Creacion");
        Place(3, (2, 5));
        // The dump of the placed copy lists "disabled" before MuerteSimple; the test run below
        // asserts that word is gone once Probar starts.
        Assert.Contains("3_Pinchos(Clone) (2, 5, 0) sprite 3_Pinchos white disabled MuerteSimple", Show("Lvl"));
        Do("click Girar");
        Assert.Contains("3_Pinchos(Clone) (2, 5, 0) rot (0, 0, 90)", Show("Lvl"));
        // Placing a different block on an occupied cell replaces the old one instead of stacking
        // both.
        Place(4, (2, 5));
        Assert.DoesNotContain("Pinchos", Show("Lvl"));
        Assert.Contains("4_Enemigo(Clone) (2, 5, 0)", Show("Lvl"));
        Do("click 4", "click 2 5");
        Assert.Equal(0, Find("Lvl").transform.childCount);
        // Two Salida blocks are placed, yet only one Respawn-tagged object remains, at the later
        // cell (6, 6).
        Place(1, (1, 1), (6, 6));
        Assert.Single(GameObject.FindGameObjectsWithTag("Respawn"));
        Assert.Equal(new Vector3(6, 6, 0), GameObject.FindGameObjectWithTag("Respawn").transform.position);
        // Girar pressed after placing Suelo at (8, 8) leaves Rebote at (7, 7) unrotated: its dump
        // goes straight from the position to the sprite with no rot entry.
        Place(8, (7, 7));
        Place(0, (8, 8));
        Do("click Girar");
        Assert.Contains("8_Rebote(Clone) (7, 7, 0) sprite", Show("Lvl"));
    }

    [Fact]
    public void ACellHoldingThePlayerIsLeftAsItIs()
    {
        Load("Creacion");
        // The player is put on cell (7, 7) first; turning that cell into block 0 afterwards adds
        // nothing to Lvl, and the player stays shown.
        Do("click Generar", "mouse 7 7");
        FindCell(7, 7).cambiarBloque(0);
        Do("wait 1");
        Assert.Equal(0, Find("Lvl").transform.childCount);
        Assert.True(Visible("Player"));
    }

    /// <summary>
    /// Scans every root named Rejilla for the child whose local position is exactly (x, y, 0) and
    /// returns its CreacionBloque, or null when no cell matches.
    /// </summary>
    static CreacionBloque FindCell(int x, int y)
    {
        foreach (var g in Engine.Roots())
            if (g.name == "Rejilla")
                foreach (Transform c in g.transform)
                    if (c.localPosition == new Vector3(x, y, 0)) return c.GetComponent<CreacionBloque>();
        return null;
    }

    [Fact]
    public void GenerarAndProbarRunTheLevelAndStopIt()
    {
        Load("Creacion");
        Place(3, (8, 8));
        Place(0, (4, 2), (5, 2));
        Do("click Generar");
        Assert.True(Visible("Player") && Visible("Localizador") && !Visible("Rejilla"));
        Assert.Contains("Seleccione cualquier punto", Show("Notificacion"));
        // The mouse pick (4.3, 7.8) puts the player at (4, 8, 0), each coordinate rounded to the
        // nearest whole cell.
        Do("mouse 4.3 7.8");
        Assert.Equal(new Vector3(4, 8, 0), Pos("Player"));
        // Within 250 waits the Notificacion message hides again.
        Do("wait 250");
        Assert.False(Visible("Notificacion"));

        // After 60 frames of a test run the player has dropped from y 8 and stands at y 3, one
        // unit above the Suelo row at y 2.
        Do("click Probar", "wait 60");
        Assert.True(PlayerScript.enabled && !Visible("Localizador"));
        Assert.False(Find("Player").GetComponent<Rigidbody>().isKinematic);
        Assert.DoesNotContain("disabled", Show("Lvl"));
        Assert.Equal(new Vector3(4, 3, 0), Pos("Player"));

        // Stopping the run makes the body kinematic again, shows the Localizador and marks the
        // placed blocks disabled as before.
        Do("axis Horizontal 0.5", "wait 8", "click Probar");
        Assert.False(PlayerScript.enabled);
        Assert.True(Find("Player").GetComponent<Rigidbody>().isKinematic && Visible("Localizador"));
        Assert.Contains("disabled MuerteSimple", Show("Lvl"));
        Assert.Equal(new Vector3(5, 3, 0), Pos("Player"));
    }

    [Fact]
    public void CameraScrollbarMovesTheCameraAndTheTestRunFollowsThePlayer()
    {
        Load("Creacion");
        // A floor of nine Suelo blocks along y 2 catches the player dropped from (4, 12) and holds
        // it at (4, 3).
        Place(0, (0, 2), (1, 2), (2, 2), (3, 2), (4, 2), (5, 2), (6, 2), (7, 2), (8, 2));
        Do("click Generar", "mouse 4 12", "wait 3", "click Probar", "wait 90");
        Assert.Equal(new Vector3(4, 3, 0), Pos("Player"));
        // While the run follows the player the camera is at y 5; a scrollbar value of 0.5 then
        // raises it by 5.5, to y 10.5.
        Assert.Equal(5f, Pos("Main Camera").y);
        Do("set CameraScrollbar 0.5", "wait 5");
        Assert.Equal(10.5f, Pos("Main Camera").y);
    }

    [Fact]
    public void RedimensionCamaraLetterboxesA4To3Screen()
    {
        // A 1024 × 768 screen is 4:3; a viewport 0.75 high with 0.125 bars above and below leaves
        // 576 rows, and 1024 / 576 gives 16:9.
        Screen.width = 1024;
        Screen.height = 768;
        Load("Menu");
        Assert.Contains("rect (0, 0.125, 1, 0.75)", Show("Main Camera"));
    }

    [Fact]
    public void GuardarWritesTheLevelFile()
    {
        Load("Creacion");
        Place(1, (1, 3));
        Place(2, (5, 3));
        Place(3, (2, 2));
        Do("click Girar");
        Place(4, (6, 6));
        // A German culture uses a comma as its decimal mark, so the rows below check that commas
        // stay field separators only; the later pattern expects a dot in the enemy's x.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        Do("click Archivo", "click AbrirGuardar", "set InputGuardar nivel", "click Guardar");
        Assert.Contains("text \"Level saved\"", Show("Notificacion"));
        // Pinchos at (2, 2), turned once with Girar, is saved with 90 in the fourth field.
        Assert.Equal("1,1,3,0;\n2,5,3,0;\n3,2,2,90;\n4,6,6,0;\n", File.ReadAllText(Path.Combine(LevelsDir, "nivel.smq")));

        // Saving during a test run writes where the moving enemy is at that moment, 5.x instead of
        // its placed 6, and loading that file puts it back near x 5.2.
        Do("click Generar", "mouse 4 12", "click Probar", "wait 47", "set InputGuardar movil", "click Guardar", "click Probar");
        Assert.Matches(@"\n4,5\.\d+,6,0;\n", File.ReadAllText(Path.Combine(LevelsDir, "movil.smq")));
        Do("click AbrirCargar", "click movil");
        Assert.InRange(Pos("4_Enemigo(Clone)").x, 5.1f, 5.3f);
    }

    /// <summary>
    /// Each case breaks one rule: a dot in the name, an empty name, no Meta (block 2) or no Salida
    /// (block 1); each one shows its message and no level file is written.
    /// </summary>
    [Theory]
    [InlineData("a.b", true, true, "The name has forbidden symbols")]
    [InlineData("", true, true, "Type a name")]
    [InlineData("x", true, false, "There must be one or two finishes")]
    [InlineData("x", false, true, "The finish or the start is missing")]
    public void GuardarRefusesAnInvalidLevel(string name, bool salida, bool meta, string message)
    {
        Load("Creacion");
        if (salida) Place(1, (1, 3));
        if (meta) Place(2, (5, 3));
        Do("click Archivo", "click AbrirGuardar", "set InputGuardar " + name, "click Guardar");
        Assert.Contains("text \"" + message + "\"", Show("Notificacion"));
        Assert.False(Directory.Exists(LevelsDir) && Directory.GetFiles(LevelsDir).Length > 0);
    }

    [Fact]
    public void TheListLoadsAndDeletesSavedLevels()
    {
        // Level "uno" mixes a whole and a half-unit x, and only "dos" gets a PNG beside its file,
        // copied from a player sprite.
        WriteLevel("uno", "0,3,3,0; 1,4.5,4,0;");
        WriteLevel("dos", "2,6,6,0;");
        File.WriteAllBytes(Path.Combine(LevelsDir, "dos.png"), File.ReadAllBytes(Path.Combine(Application.dataPath, "Resources/Sprite/Idle/Idle_0.png")));
        Load("Creacion");
        Do("click Archivo", "click AbrirCargar");
        string lista = Show("ListaNiveles");
        Assert.Contains("text \"uno\"", lista);
        Assert.Contains("text \"dos\"", lista);
        // Each entry's second child carries an image only for the level that has a PNG.
        foreach (Transform entry in Find("ListaNiveles").transform)
            Assert.Equal(entry.GetComponentInChildren<Text>().text == "dos", entry.GetChild(1).GetComponent<Image>().sprite != null);

        Do("click uno");
        Assert.False(Visible("DatosLoad"));
        Assert.Contains("0_Suelo(Clone) [Nivel] (3, 3, 0)", Show("Lvl"));
        Assert.Contains("1_Salida(Clone) [Respawn] (4.5, 4, 0)", Show("Lvl"));
        // Loading a level also fills the save field with its name, read through the private
        // inputGuardar field.
        Assert.Equal("uno", Field<InputField>(Find("Scripter").GetComponent<GestionDatos>(), "inputGuardar").text);

        // Deleting removes the .smq file and its list entry while the other level stays listed.
        Do("click AbrirBorrar", "click dos");
        Assert.False(File.Exists(Path.Combine(LevelsDir, "dos.smq")));
        Assert.Contains("text \"Level deleted\"", Show("Notificacion"));
        Assert.DoesNotContain("dos", Show("ListaNiveles"));
        Assert.Contains("uno", Show("ListaNiveles"));
    }

    [Fact]
    public void ExportarAndImportarUseTheTypedPaths()
    {
        string folder = Path.Combine(dir, "export");
        Directory.CreateDirectory(folder);
        Load("Creacion");
        Place(2, (5, 3));
        Do("click Archivo", "click AbrirExportar", "set InputExportar copia");
        // Exporting to the given folder writes copia.smq there with the single Meta row.
        Answer("click Exportar", folder);
        Assert.Equal("2,5,3,0;\n", File.ReadAllText(Path.Combine(folder, "copia.smq")));

        File.WriteAllText(Path.Combine(folder, "otro.smq"), "1,7,7,0;\n");
        // An empty path leaves the current level in place; a file path replaces it with that
        // file's blocks and puts the file name, without extension, in the save field.
        Answer("click Importar", "");
        Assert.Contains("2_Meta(Clone)", Show("Lvl"));
        Answer("click Importar", Path.Combine(folder, "otro.smq"));
        Assert.DoesNotContain("2_Meta", Show("Lvl"));
        Assert.Contains("1_Salida(Clone) [Respawn] (7, 7, 0)", Show("Lvl"));
        Assert.Equal("otro", Field<InputField>(Find("Scripter").GetComponent<GestionDatos>(), "inputGuardar").text);
    }

    [Fact]
    public void F12OnWindowsEditorWritesTheStartingLevel()
    {
        // The file lands under Application.dataPath/Resources, so the finally block deletes it
        // even when the assert fails, leaving nothing behind for later tests.
        string file = Path.Combine(Application.dataPath, "Resources", "oreZero.Txt");
        Load("Creacion");
        Place(0, (3, 4));
        // On the default platform F12 writes nothing; only the WindowsEditor load writes the level
        // there.
        Do("key F12");
        Assert.False(File.Exists(file));
        Load("Creacion", RuntimePlatform.WindowsEditor);
        Place(0, (3, 4));
        Do("key F12");
        try
        {
            Assert.Equal("0,3,4,0;\n", File.ReadAllText(file));
        }
        finally
        {
            File.Delete(file);
        }
    }
}
