/*
 * Plays short game sounds on request: other code raises the OK, CANCEL, BUILD, CATCH or DATA flag,
 * tocarSom plays each raised flag's clip on its own AudioSource, and resetarBools clears the
 * flags. mainGame calls the two in that order every frame. MUTE starts true, so nothing is heard
 * until it is cleared.
 */
using UnityEngine;

public class soltadorSom : MonoBehaviour
{
    public AudioClip okSom;
    public AudioClip cancelSom;
    public AudioClip buildSom;
    public AudioClip dataSom;
    public AudioClip catchSom;
    private AudioSource emissorOk;
    private AudioSource emissorCancel;
    private AudioSource emissorBuild;
    private AudioSource emissorData;
    private AudioSource emissorCatch;

    public bool OK;
    public bool CANCEL;
    public bool BUILD;
    public bool CATCH;
    public bool DATA;
    public bool MUTE;

    void Awake()
    {
        // The object survives scene loads, so its flags and MUTE carry over between scenes.
        DontDestroyOnLoad(gameObject);
        /** O seguinte codígo inicia os bool's e cria a bagaça dos sons **/
        OK = false; CANCEL = false; BUILD = false; CATCH = false; DATA = false;
        MUTE = true;

        GameObject g = new GameObject("emissorOk");
        g.transform.parent = this.transform;
        // Each sound has its own child source, so different sounds can overlap in one frame.
        emissorOk = g.AddComponent("AudioSource") as AudioSource;
        emissorOk.loop = false;
        emissorOk.playOnAwake = false;
        g = new GameObject("emissorCancel");
        g.transform.parent = this.transform;
        emissorCancel = g.AddComponent("AudioSource") as AudioSource;
        emissorCancel.loop = false;
        emissorCancel.playOnAwake = false;

        g = new GameObject("emissorBuild");
        g.transform.parent = this.transform;
        emissorBuild = g.AddComponent("AudioSource") as AudioSource;
        emissorBuild.loop = false;
        emissorBuild.playOnAwake = false;

        g = new GameObject("emissorData");
        g.transform.parent = this.transform;
        emissorData = g.AddComponent("AudioSource") as AudioSource;
        emissorData.loop = false;
        emissorData.playOnAwake = false;

        g = new GameObject("emissorCatch");
        g.transform.parent = this.transform;
        emissorCatch = g.AddComponent("AudioSource") as AudioSource;
        emissorCatch.loop = false;
        emissorCatch.playOnAwake = false;

        // Clips are bound once all five sources exist; each source keeps one fixed clip from the
        // Inspector.
        emissorOk.clip = okSom;
        emissorCancel.clip = cancelSom;
        emissorBuild.clip = buildSom;
        emissorData.clip = dataSom;
        emissorCatch.clip = catchSom;
    }

    public void resetarBools()
    {
      OK = false; CANCEL = false; BUILD = false; CATCH = false; DATA = false;
    }

    public void tocarSom()
    {
        // While muted the flags are not played, but the caller still clears them, so requests made
        // while muted are dropped.
        if (MUTE)
            return;
        // Play restarts a clip that is still sounding on the same source.
        if (OK)
            emissorOk.Play();
        if (CANCEL)
            emissorCancel.Play();
        if (CATCH)
            emissorCatch.Play();
        if (DATA)
            emissorData.Play();
        if (BUILD)
            emissorBuild.Play();
    }
}
