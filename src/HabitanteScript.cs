/*
 * Moves a citizen figure along a grid of road cells read from Objeto.MAPA_RUAS, one cell at a
 * time. recriar places it on a cell, picks a random road neighbour as the first destination and
 * starts a fade-in. After that an outside caller must call caminhar repeatedly, and each call
 * advances the figure a fixed step toward the destination. On arrival caminhar snaps to the cell,
 * remembers the cell it came from and picks the next neighbour, avoiding a turn back unless
 * nothing else is open. After TEMPOMAX calls it fades out and deactivates itself, so later
 * caminhar calls do nothing until recriar runs again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HabitanteScript : MonoBehaviour {

	//Salva os ultimos destinos, escolhe uam aresta valida e prossegue no caminho novo, n muda se anda encima de uma aresta

    private const int TEMPOMAX = 1200;
    /// <summary>
    /// Fraction of a one-cell step moved per caminhar call: a unit direction times 0.02 means 50
    /// calls to cross one cell, so TEMPOMAX (1200 calls) is about 24 cells of travel before the
    /// fade-out begins.
    /// </summary>
    private const float SPEED = 0.02f;
    /// <summary>
    /// Alpha change per frame in the fades, so a full fade from 0 to 1 or back takes 50 frames.
    /// </summary>
    private const float ALPHA = 0.02f;
    /// <summary>
    /// recriar picks one of these four at random for the child renderer.
    /// </summary>
    public Material mat1;
    public Material mat2;
    public Material mat3;
    public Material mat4;
    private int cont;
    /// <summary>
    /// Yaw in degrees facing the current destination: 90 for +X, 270 for -X, 0 for +Z and 180 for
    /// -Z, since grid Y maps to world Z.
    /// </summary>
    private float rotacaoEsperada;
    private Transform filho;
    /// <summary>
    /// Target cell in grid units; it differs from the current cell on at most one axis, by exactly
    /// 1.
    /// </summary>
    private float destinoX;
    private float destinoY;
    /// <summary>
    /// Current world X and Z position; between cells these hold fractional values read back from
    /// the transform.
    /// </summary>
    private float atualX;
	private float atualY;
	/// <summary>
	/// Cell the figure last arrived at, found by truncating atualX/atualY; it stays fixed while the
	/// figure is between cells and is the origin of the movement vector.
	/// </summary>
	private int intX;
	private int intY;
	/// <summary>
	/// Cell before intX/intY, used to keep the next pick from turning straight back; both are 0
	/// until the first arrival.
	/// </summary>
	private int antigoX;
	private int antigoY;
	/// <summary>
	/// Direction codes 0 to 3 that are open from the current cell, rebuilt on every pick.
	/// </summary>
	private List<int> randsPossiveis;

	// Use this for initialization
	void Awake () 
	{
		// Starts inactive so the figure stays hidden until recriar; it is shrunk to half size and
		// the child named personagem is cached for material and alpha changes.
		gameObject.SetActive (false);
		this.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        filho = transform.FindChild("personagem").transform;
	}

	public void recriar(float _x, float _y)
	{
        int randMat = Random.Range(0, 4);
        if (randMat == 0)
        {
            filho.renderer.material = mat1;
        }
        if (randMat == 1)
        {
            filho.renderer.material = mat2;
        }
        if (randMat == 2)
        {
            filho.renderer.material = mat3;
        }
        if (randMat == 3)
        {
            filho.renderer.material = mat4;
        }

        // The object must be active before StartCoroutine, since Unity does not run coroutines on
        // an inactive object; alpha is zeroed so aparecer fades in from fully transparent.
        gameObject.SetActive(true);
        filho.renderer.material.SetFloat("_Alpha", 0);
        StartCoroutine(aparecer());

		atualX = _x;
		atualY = _y;
		intX = (int) atualX;
		intY = (int) atualY;
		randsPossiveis = new List<int>();

		// Highest valid index, used as the bound for both axes; a neighbour is added only if it is
		// in range and marked true in the road map.
		int SIZE = Objeto.MAPA_RUAS.GetLength(0) - 1;
		if (intX < SIZE && Objeto.MAPA_RUAS[intX + 1, intY])
		{
			randsPossiveis.Add(0); //Adiciona a possibilidade de ir pra frente
		}
		if (intX > 0 && Objeto.MAPA_RUAS[intX - 1, intY])
		{
			randsPossiveis.Add(1); //Adiciona a possibilidade de ir pra tras
		}
		if (intY < SIZE && Objeto.MAPA_RUAS[intX, intY + 1])
		{
			randsPossiveis.Add(2); //Adiciona a possibilidade de ir pra direita
		}
		if (intY > 0 && Objeto.MAPA_RUAS[intX, intY - 1])
		{
			randsPossiveis.Add(3); //Adiciona a possibilidade de ir pra esquerda
		}
		// With no road neighbour the destination equals the current cell and rotacaoEsperada keeps
		// its previous value; caminhar then counts the figure as arrived at once and retries the
		// pick on each call.
		if (randsPossiveis.Count > 0)
		{
			int randAux = Random.Range(0, randsPossiveis.Count);
			switch(randsPossiveis[randAux])
			{
			case 0:
				destinoX = atualX + 1;
				destinoY = atualY;
				rotacaoEsperada = 90f;
				break;
			case 1:
				destinoX = atualX - 1;
				destinoY = atualY;
				rotacaoEsperada = 270f;
				break;
			case 2:
				destinoX = atualX;
				destinoY = atualY + 1;
				rotacaoEsperada = 0f;
				break;
			case 3:
				destinoX = atualX;
				destinoY = atualY - 1;
				rotacaoEsperada = 180f;
				break;
			}
		} 
		else
		{
			//Sem opcoes, fica no lugar...
			destinoX = atualX;
			destinoY = atualY;
		}

		this.transform.position = new Vector3(atualX, 0, atualY);
		this.transform.rotation = Quaternion.Euler(new Vector3(0, rotacaoEsperada, 0));

        // Restarts the lifetime count used by caminhar.
        cont = 0;
	}

	public void caminhar()
	{
		// The object is inactive before the first recriar and after desaparecer finishes.
		if (!gameObject.activeSelf)
		{
			return;
		}
        cont++;
        // True only on call TEMPOMAX + 1, so the fade-out coroutine is started once; movement
        // continues while it fades.
        if (cont > TEMPOMAX && cont == (TEMPOMAX+1))
        {
            StartCoroutine(desaparecer());
        }
		// Direction from the last arrived cell to the destination, a unit vector or zero; e.g.
		// from cell (3,5) to (4,5) it is (1,0,0), moving 0.02 per call.
		Vector3 vectorAux = new Vector3(destinoX - intX, 0, destinoY - intY);
        transform.Translate(vectorAux * SPEED, Space.World);
        atualX = this.transform.position.x;
        atualY = this.transform.position.z;
        // valido means arrived: along the axis of motion the position has reached or passed the
        // destination; when neither axis differs it stays true and the call counts as an immediate
        // arrival.
        bool valido = true;
        if (intX < (int)destinoX)
        {
            if (atualX >= destinoX)
            {
                if (intY < (int)destinoY)
                {
                    if (atualY < destinoY)
                    {
                        valido = false;
                    }
                }
                else if (intY > (int)destinoY)
                {
                    if (atualY > destinoY)
                    {
                        valido = false;
                    }
                }
            }
            else
            {
                valido = false;
            }
        }
        else if (intX > (int)destinoX)
        {
            if (atualX <= destinoX)
            {
                if (intY < (int)destinoY)
                {
                    if (atualY < destinoY)
                    {
                        valido = false;
                    }
                }
                else if (intY > (int)destinoY)
                {
                    if (atualY > destinoY)
                    {
                        valido = false;
                    }
                }
            }
            else
            {
                valido = false;
            }
        }
        else
        {
            if (intY < (int)destinoY)
            {
                if (atualY < destinoY)
                {
                    valido = false;
                }
            }
            else if (intY > (int)destinoY)
            {
                if (atualY > destinoY)
                {
                    valido = false;
                }
            }
        }
        if(valido)
        {
			// Records the cell being left, then snaps to the destination so the overshoot from the
			// 0.02 steps does not build up.
			antigoX = intX;
			antigoY = intY;
            //Atualiza a posição inteira dele.
            atualX = destinoX;
            atualY = destinoY;
            intX = (int)atualX;
            intY = (int)atualY;
            //Prossegue ao próximo alvo
            randsPossiveis = new List<int>();
            int SIZE = Objeto.MAPA_RUAS.GetLength(0) - 1;
            if (intX < SIZE && Objeto.MAPA_RUAS[intX + 1, intY])
            {
				// A neighbour equal to the previous cell is skipped so the figure does not reverse
				// at ordinary road cells.
				if (intX + 1 != antigoX || intY != antigoY)
				{
					randsPossiveis.Add(0); //Adiciona a possibilidade de ir pra frente
				}
            }
            if (intX > 0 && Objeto.MAPA_RUAS[intX - 1, intY])
            {
				if (intX - 1 != antigoX || intY != antigoY)
				{
					randsPossiveis.Add(1); //Adiciona a possibilidade de ir pra tras
				}
            }
            if (intY < SIZE && Objeto.MAPA_RUAS[intX, intY + 1])
            {
				if (intX != antigoX || intY + 1 != antigoY)
				{
					randsPossiveis.Add(2); //Adiciona a possibilidade de ir pra direita
				}
            }
            if (intY > 0 && Objeto.MAPA_RUAS[intX, intY - 1])
            {
				if (intX != antigoX || intY - 1 != antigoY)
				{
					randsPossiveis.Add(3); //Adiciona a possibilidade de ir pra esquerda
				}
            }
			//Se tiver possibilidades de proximo destino, cria aleatoriamente entre eles
            if (randsPossiveis.Count > 0)
            {
                int randAux = Random.Range(0, randsPossiveis.Count);
                switch (randsPossiveis[randAux])
                {
                    case 0:
                        destinoX = atualX + 1;
                        destinoY = atualY;
                        rotacaoEsperada = 90f;
                        break;
                    case 1:
                        destinoX = atualX - 1;
                        destinoY = atualY;
                        rotacaoEsperada = 270f;
                        break;
                    case 2:
                        destinoX = atualX;
                        destinoY = atualY + 1;
                        rotacaoEsperada = 0f;
                        break;
                    case 3:
                        destinoX = atualX;
                        destinoY = atualY - 1;
                        rotacaoEsperada = 180f;
                        break;
                }
            }
			else
			{
				//Voltar pro antigo se n tiver como ir pra outro lado (Sem outra opcao no randsPossiveis (rua torta))
				destinoX = antigoX;
				destinoY = antigoY;

				// Dead end: the only road neighbour is the cell just left, so the figure heads
				// back and faces it; e.g. arriving at (4,5) from (3,5) gives destination (3,5) and
				// yaw 270.
				if (antigoX == intX + 1 && antigoY == intY)
				{
					rotacaoEsperada = 90f;
				}
				if (antigoX == intX - 1 && antigoY == intY)
				{
					rotacaoEsperada = 270f;
				}
				if (antigoX == intX && antigoY == intY + 1)
				{
					rotacaoEsperada = 0f;
				}
				if (antigoX == intX && antigoY == intY - 1)
				{
					rotacaoEsperada = 180f;
				}
			}

            // Applies the snapped position and the new facing together, so each leg starts exactly
            // on the integer cell position.
            this.transform.position = new Vector3(atualX, 0, atualY);
            this.transform.rotation = Quaternion.Euler(new Vector3(0, rotacaoEsperada, 0));
        }
	}

    private IEnumerator aparecer()
    {
        // Raises _Alpha by ALPHA once per frame until it reaches 1, clamping the last step; from 0
        // this takes 50 frames.
        while (filho.renderer.material.GetFloat("_Alpha") < 1)
        {
            float aux = filho.renderer.material.GetFloat("_Alpha");
            aux += ALPHA;
            if (aux >= 1)
            {
                filho.renderer.material.SetFloat("_Alpha", 1);
                break;
            }
            else
            {
                filho.renderer.material.SetFloat("_Alpha", aux);
            }
            yield return new WaitForEndOfFrame();
        }
    }

    private IEnumerator desaparecer()
    {
        // Mirrors aparecer by lowering _Alpha to 0, then deactivates the object, which stops
        // caminhar from moving it.
        while (filho.renderer.material.GetFloat("_Alpha") > 0)
        {
            float aux = filho.renderer.material.GetFloat("_Alpha");
            aux -= ALPHA;
            if (aux <= 0)
            {
                filho.renderer.material.SetFloat("_Alpha", 0);
                break;
            }
            else
            {
                filho.renderer.material.SetFloat("_Alpha", aux);
            }
            yield return new WaitForEndOfFrame();
        }
        gameObject.SetActive(false);
    }
}
