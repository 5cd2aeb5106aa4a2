/*
 * Administrador dos saves: Deleta e seleciona o arquivo a carregar
 * */

using UnityEngine;

public class cameraLixoScript : MonoBehaviour
{
    public Transform _somPref;
    public Transform _fileSelec;
    public GUISkin estilo1;
    public Texture lixeira;
    public Texture MuteButton;
    public Texture fadeBlack;
    public Texture fundao;

    /// <summary>
    /// Background rectangle, square and larger than the screen, set once in Start.
    /// </summary>
    private Rect rectFundao;

    private soltadorSom _som;

    /// <summary>
    /// promptBox shows the delete confirmation, escurescer switches OnGUI to the loading overlay,
    /// and paraDeletar holds the file number (1 or 2) that the prompt deletes.
    /// </summary>
    private bool promptBox;
    private bool escurescer;
    private int paraDeletar;

    //Tutorial
    private bool tutorial;
    /// <summary>
    /// Current tutorial page, kept within 1 to 5 by NEXT and BACK.
    /// </summary>
    private int paginaTuto;
    public Texture tutoCasa;
    public Texture tutoMoneda;
    public Texture tutoLoja;
    public Texture tutoPublic;
    public Texture tutoUsina;
    public Texture tutoFabrica;
    public Texture tutoNatureba;
    public Texture tutoFarm;
    public Texture tutoNavigar;

    /// <summary>
    /// Reused GUIContent whose image and text updateTutorial rewrites, so OnGUI always draws the
    /// last page that was set.
    /// </summary>
    private GUIContent imagem1;
    private GUIContent imagem2;
    private GUIContent texto1;
    private GUIContent texto2;

    private int aux;

    private SaveScript _data;

    // Use this for initialization
    private void Start()
    {
        promptBox = escurescer = tutorial = false;

        _data = new SaveScript();
        _data.iniciarFiles();

        // The buttons below set flags on this component, and Update hands them on each frame.
        _som = _somPref.GetComponent<soltadorSom>();

        paginaTuto = 1;
        imagem1 = new GUIContent(tutoCasa);
        imagem2 = new GUIContent(tutoCasa);
        // updateTutorial overwrites this content before the panel is first shown.
        texto1 = new GUIContent("oi");
        texto2 = new GUIContent("oi");

        rectFundao = new Rect();

        // The side is 1.8 times the larger screen dimension and the rectangle is centred, so it
        // covers the screen at any aspect; e.g. 1280x720 gives 2304 and an origin of (-512, -792).
        aux = Mathf.Max(Screen.width, Screen.height);
        aux = Mathf.RoundToInt(aux * 1.8f);

        rectFundao.width = aux;
        rectFundao.height = aux;
        rectFundao.x = (Screen.width / 2) - (aux / 2);
        rectFundao.y = (Screen.height / 2) - (aux / 2);
    }

    private void OnGUI()
    {
        GUI.skin = estilo1;

        GUI.DrawTexture(rectFundao, fundao);

        GUI.Label(new Rect(Screen.width / 2 - 300, Screen.height - 20, 600, 20), "Game by Lanternfox Studio", "miniLabel");

        // Once a file is picked only the loading overlay is drawn, so no button can be pressed
        // again.
        if (escurescer == false)
        {
            GUI.Box(new Rect(20, 20, Screen.width - 40, 100), "CUBE CITY");

            // Menu buttons are hidden while the prompt or the tutorial is open; since both are
            // opened only from here, at most one of them is shown at a time.
            if (promptBox == false && tutorial == false)
            {
                if (GUI.Button(new Rect(Screen.width / 2 - 125, Screen.height - 130, 200, 50), "CITY FILE 1"))
                {
                    // The choice is stored on the escolhaFile object, whose Awake keeps it across
                    // scene loads, before the Game scene is loaded.
                    _fileSelec.GetComponent<escolhaFile>().fileEscolhido = 1;
                    escurescer = true;
                    carregarJogo();

                    _som.OK = true;
                }
                if (GUI.Button(new Rect(Screen.width / 2 + 75, Screen.height - 130, 50, 50), lixeira))
                {
                    paraDeletar = 1;
                    promptBox = true;

                    _som.OK = true;
                }

                if (GUI.Button(new Rect(Screen.width / 2 - 125, Screen.height - 70, 200, 50), "CITY FILE 2"))
                {
                    _fileSelec.GetComponent<escolhaFile>().fileEscolhido = 2;
                    escurescer = true;
                    carregarJogo();

                    _som.OK = true;
                }
                if (GUI.Button(new Rect(Screen.width / 2 + 75, Screen.height - 70, 50, 50), lixeira))
                {
                    paraDeletar = 2;
                    promptBox = true;

                    _som.OK = true;
                }

                if (GUI.Button(new Rect(10, Screen.height - 60, 50, 50), MuteButton))
                {
                    _som.MUTE = !_som.MUTE;
                    _som.OK = true;
                }
                if (GUI.Button(new Rect(Screen.width - 160, Screen.height - 60, 150, 50), "Tutorial"))
                {
                    paginaTuto = 1;
                    updateTutorial();
                    tutorial = true;

                    _som.OK = true;
                }
            }
            if (promptBox == true)
            {
                GUI.Box(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 100, 300, 200), GUIContent.none);
                GUI.Label(new Rect(Screen.width / 2 - 130, Screen.height / 2 - 80, 260, 100), "Delete this save file?");

                // YES deletes the file given by paraDeletar through the SaveScript created in
                // Start.
                if (GUI.Button(new Rect(Screen.width / 2 + 30, Screen.height / 2 + 30, 100, 50), "YES"))
                {
                    _data.deletarFile(paraDeletar);
                    promptBox = false;

                    _som.DATA = true;
                }
                if (GUI.Button(new Rect(Screen.width / 2 - 130, Screen.height / 2 + 30, 100, 50), "NO"))
                {
                    promptBox = false;
                    _som.CANCEL = true;
                }
            }

            if (tutorial == true)
            {
                GUI.Box(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 150, 400, 300), GUIContent.none);
                GUI.Box(new Rect(Screen.width / 2 - 190, Screen.height / 2 - 140, 100, 100), imagem1, "boxImage");
                
                // Page 5 has a single image; imagem2 is still set there but not drawn.
                if (paginaTuto < 5)
                {
                    GUI.Box(new Rect(Screen.width / 2 + 90, Screen.height / 2 - 40, 100, 100), imagem2, "boxImage");
                }

                GUI.Label(new Rect(Screen.width / 2 - 80, Screen.height / 2 - 140, 270, 100), texto1);
                GUI.Label(new Rect(Screen.width / 2 - 190, Screen.height / 2 - 40, 270, 100), texto2);

                GUI.Label(new Rect(Screen.width / 2 - 50, Screen.height / 2 + 55, 100, 30), "Page " + paginaTuto + "/5");

                if (GUI.Button(new Rect(Screen.width / 2 + 90, Screen.height / 2 + 90, 100, 50), "NEXT"))
                {
                    // Clamped at 5, so NEXT on the last page redraws the same page.
                    paginaTuto = (paginaTuto + 1 > 5) ? 5 : paginaTuto + 1;
                    updateTutorial();
                }
                if (GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height / 2 + 90, 100, 50), "DONE"))
                {
                    tutorial = false;
                }
                if (GUI.Button(new Rect(Screen.width / 2 - 190, Screen.height / 2 + 90, 100, 50), "BACK"))
                {
                    paginaTuto = (paginaTuto - 1 < 1) ? 1 : paginaTuto - 1;
                    updateTutorial();
                }
            }

        }
        else
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeBlack);
            GUI.Label(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 50, 300, 100), "Loading...");
        }
    }

    // Update is called once per frame
    private void Update()
    {
        // OnGUI runs after Update, so flags set by a click in one frame reach tocarSom in the next
        // frame; resetarBools is called after it, in this order every frame.
        _som.tocarSom();
        _som.resetarBools();
    }

    private void carregarJogo()
    {
        Application.LoadLevel("Game");
    }

    /// <summary>
    /// Sets both images and both texts for paginaTuto; a value outside 1 to 5 leaves the content
    /// unchanged.
    /// </summary>
    private void updateTutorial()
    {
        if (paginaTuto == 1)
        {
            imagem1.image = tutoCasa;
            imagem2.image = tutoMoneda;
            texto1.text = "Build roads and houses\nin your city";
            texto2.text = "When you see a coin, move your mouse over it\nand collect the money";
        }

        if (paginaTuto == 2)
        {
            imagem1.image = tutoFarm;
            imagem2.image = tutoLoja;
            texto1.text = "Happier people gives more money!\nHarvesting food in the\nfarms is a good idea";
            texto2.text = "The shops will sell the goods and feed the citizens";
        }
        if (paginaTuto == 3)
        {
            imagem1.image = tutoPublic;
            imagem2.image = tutoNatureba;
            texto1.text = "Schools, hospitals and police stations are very good";
            texto2.text = "Planting trees is great too!";
        }
        if (paginaTuto == 4)
        {
            imagem1.image = tutoUsina;
            imagem2.image = tutoFabrica;
            texto1.text = "Power plants will give electricity for the city,\nit's not obligatory but recommended";
            texto2.text = "Some buildings needs bricks for construction,\nindustries are the solution";
        }
        if (paginaTuto == 5)
        {
            imagem1.image = tutoNavigar;
            imagem2.image = tutoFabrica;
            texto1.text = "Press these buttons to move the camera\nYou can use the arrow keys or WASD too";
            texto2.text = "Mouse wheel to zoom";
        }
    }
}
