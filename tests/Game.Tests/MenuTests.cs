using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void MenuButtonsLoadTheScenesAndSalirQuitsSavingTheOptions()
    {
        Load("Menu");
        Do("click Jugar");
        Assert.True(Visible("Generador"));
        Load("Menu");
        Do("click Crear");
        Assert.True(Visible("Rejilla"));
        Load("Menu");
        Do("click BotonOpciones", "set ScrollbarMusica 0.3", "click Salir");
        Assert.True(Application.quitting);
        Assert.Contains("efecto=0.3", File.ReadAllText(Path.Combine(dir, "PlayerPrefs.txt")));
    }

    [Fact]
    public void AnUnknownSceneNameChangesNothing()
    {
        Load("Menu");
        Find("Scripter").GetComponent<ControlScena>().CambiarScena("Nada");
        Do("wait 1");
        Assert.True(Visible("Jugar"));
        Assert.False(Application.quitting);
    }

    [Fact]
    public void OptionsSetTheVolumesAndAceptarStoresThemForTheNextScene()
    {
        Load("Menu");
        Do("click BotonOpciones", "set ScrollbarMusica 0.2", "set ScrollbarEfecto 0.7", "click ProbarEfecto", "set Idiomas Español");
        Assert.Contains("text \"20\"", Show("TextoMusica"));
        Assert.Contains("text \"70\"", Show("TextoEfecto"));
        string scripter = Show("Scripter");
        Assert.Contains("Musica (0, 0, 0) volume 0.2", scripter);
        Assert.Contains("Efectos (0, 0, 0) volume 0.7 played Prueba", scripter);
        Do("click Cerrar");
        Assert.True(Visible("Aviso"));
        Do("click Aceptar");
        Assert.False(Visible("Aviso") || Visible("Opciones"));
        Assert.Equal(0.2f, PlayerPrefs.GetFloat(Config.prefMusica), 3);
        Assert.Equal(0.7f, PlayerPrefs.GetFloat(Config.prefEffecto), 3);
        Assert.Equal(1f, PlayerPrefs.GetFloat(Config.prefIdioma));

        Load("Creacion");
        Do("key Escape", "click BotonOpciones");
        Assert.Contains("scrollbar 0.2", Show("ScrollbarMusica"));
        Assert.Contains("dropdown Español", Show("Idiomas"));
    }

    [Fact]
    public void CerrarWithoutChangesClosesAndCancelarRestoresTheSavedValues()
    {
        Load("Menu");
        Do("click BotonOpciones", "click Cerrar");
        Assert.False(Visible("Opciones") || Visible("Aviso"));
        Do("click BotonOpciones", "set ScrollbarEfecto 0.4", "click Cerrar", "click Aceptar");
        Do("click BotonOpciones", "set ScrollbarEfecto 0.9", "click Cerrar", "click Cancelar");
        Assert.False(Visible("Opciones") || Visible("Aviso"));
        Assert.Equal(0.4f, Find("Efectos").GetComponent<AudioSource>().volume);
        Assert.Equal(0.4f, PlayerPrefs.GetFloat(Config.prefEffecto));
    }

    [Fact]
    public void EspañolTranslatesLabelsAndAnUnknownKeyGivesError()
    {
        Load("Menu");
        var traduccion = Find("Scripter").GetComponent<Traduccion>();
        Assert.Contains("text \"Best score\"", Show("MejorPuntuacion"));
        Do("click BotonOpciones", "set Idiomas Español");
        Assert.Contains("text \"Mejor puntuación\"", Show("MejorPuntuacion"));
        Assert.Equal("Nivel", traduccion.DarTraduccion("GAM1"));
        Assert.Equal("Error", traduccion.DarTraduccion("nada"));
    }

    [Fact]
    public void TutorialShowsOnlyTheChosenPageAndOcultarHidesThePages()
    {
        Load("Creacion");
        Assert.False(Visible("VisibilidadAvisos"));
        Do("click Ayuda");
        Assert.True(Visible("Tutorial1") && !Visible("Tutorial2") && !Visible("Tutorial3"));
        Do("click Pagina3");
        Assert.True(!Visible("Tutorial1") && !Visible("Tutorial2") && Visible("Tutorial3"));
        Do("click OcultarTutorial");
        Assert.True(Visible("VisibilidadAvisos") && !Visible("Tutorial1") && !Visible("Tutorial2") && !Visible("Tutorial3"));
    }

    [Fact]
    public void EscapePausesTheEditorAndTheGameAndResumes()
    {
        Load("Creacion");
        Do("key Escape");
        Assert.True(Visible("Pausa"));
        Assert.Equal(0, Time.timeScale);
        Do("click BotonOpciones");
        Assert.True(Visible("Opciones"));
        Do("click BotonOpciones", "key Escape");
        Assert.False(Visible("Pausa") || Visible("Opciones"));
        Assert.Equal(1, Time.timeScale);

        Load("Juego");
        Do("key Escape", "wait 120");
        Assert.True(Visible("Pausa"));
        Assert.Contains("text \"\"", Show("TextoEspera"));
        Do("click Continuar", "wait 100");
        Assert.False(Visible("Pausa"));
        Assert.True(Visible("Player"));
    }
}
