/*
 * Keeps one save slot in memory as nine parallel lists, one entry per saved machine, plus four
 * resource counters, and copies that data to and from PlayerPrefs under keys suffixed with the
 * slot number. Callers fill it with salvarGrana and salvarObjeto, then call gravarDisco;
 * carregarDisco clears everything and rebuilds it from the same keys. FILE1 and FILE2 mark which
 * of two slots exist, through separate flag keys set by createFile and deletarFile.
 */
using System.Collections.Generic;
using UnityEngine;

public class SaveScript
{
    /// <summary>
    /// Booleans are stored as ints with 0 meaning true and 1 meaning false, so every read compares
    /// against TRUE and uses FALSE as the default for a missing key.
    /// </summary>
    private const int TRUE = 0;
    private const int FALSE = 1;
    /// <summary>
    /// Only carregarDisco sets this, to the stored entry count; gravarDisco counts entries with
    /// pos_x.Count instead.
    /// </summary>
    public int max;
    /// <summary>
    /// Entry i of every list describes the same machine, so all nine lists must stay the same
    /// length; salvarObjeto keeps this by adding to each list once.
    /// </summary>
    public List<int> indexTipos;
    public List<int> indexSubTipos;
    public List<int> indexRotacao;
    public List<int> indexCor;
    public List<int> estoque;
    public List<float> cont;
    public List<bool> acionado;
    public List<int> pos_x;
    public List<int> pos_y;

    //Storage headers
    public int _dinheiro;
    public int _raio;
    public int _comida;
    public int _tijolo;
    public bool FILE1;
    public bool FILE2;
    
    //default constructor
    public SaveScript()
    {
        // FILE1 and FILE2 are left false here and are only loaded by iniciarFiles.
        resetarListas();
    }

    //zerar coisas rs
    public void resetarListas()
    {
        max = 0;
        indexTipos      = new List<int>();
        indexSubTipos   = new List<int>();
        indexRotacao    = new List<int>();
        indexCor        = new List<int>();
        estoque         = new List<int>();
        cont            = new List<float>();
        acionado        = new List<bool>();
        pos_x           = new List<int>();
        pos_y           = new List<int>();
        //
        _dinheiro       = 0;
        _raio           = 0;
        _comida         = 0;
        _tijolo         = 0;

    }

    //partindo do headers, salva na RAM
    public void salvarGrana(int grana, int energy, int food, int tijolos)
    {
        _dinheiro = grana;
        _raio     = energy;
        _comida   = food;
        _tijolo   = tijolos;
    }

    // adiciona uma entrada nas listas cada vez que uma máquina é salva
    public void salvarObjeto(int _x, int _y, int _tipo, int _subTipo, int _rotacao, int _cor, int _estoque,
        float _cont, bool _acionado)
    {
        indexTipos.      Add(_tipo);
        indexSubTipos.   Add(_subTipo);
        indexRotacao.    Add(_rotacao);
        indexCor.        Add(_cor);
        estoque.         Add(_estoque);
        cont.            Add(_cont);
        acionado.        Add(_acionado);
        pos_x.           Add(_x);
        pos_y.           Add(_y);

    }

    //copia a RAM para o HD
    public void gravarDisco(int a)
    {
        PlayerPrefs.SetInt("_dinheiro"+a, _dinheiro);
        PlayerPrefs.SetInt("_raio"+a, _raio);
        PlayerPrefs.SetInt("_comida"+a, _comida);
        PlayerPrefs.SetInt("_tijolo"+a, _tijolo);

        for (int i = 0; i < pos_x.Count; i++)
        {
            // The key joins the name, the entry index and the slot as text, so entry 3 of slot 1
            // is stored as "pos_x31".
            PlayerPrefs.SetInt("pos_x"   +i+a, pos_x[i]);
            PlayerPrefs.SetInt("pos_y"   +i+a, pos_y[i]);
            PlayerPrefs.SetInt("indexTipos"+i+a, indexTipos[i]);
            PlayerPrefs.SetInt("indexSubTipos"+i+a, indexSubTipos[i]);
            PlayerPrefs.SetInt("indexRotacao" +i+a, indexRotacao[i]);
            PlayerPrefs.SetInt("indexCor"+i+a, indexCor[i]);
            PlayerPrefs.SetInt("estoque" +i+a, estoque[i]);

            PlayerPrefs.SetFloat("cont" +i+a, cont[i]);
            PlayerPrefs.SetInt("acionado" +i+a, acionado[i] ? TRUE: FALSE);
        }
        // The count is written after the entries. Leftover entries from a longer earlier save stay
        // in PlayerPrefs but are never read, because loading stops at this count.
        PlayerPrefs.SetInt("TAMANHO"+a, pos_x.Count);
    }

    //reescreve a RAM com o que tá no HD
    public void carregarDisco(int a)
    {
        // The lists are cleared first so that a load replaces the current data instead of
        // appending to it.
        resetarListas();

        _dinheiro = PlayerPrefs.GetInt("_dinheiro"+a);
        _raio     = PlayerPrefs.GetInt("_raio"+a);
        _comida   = PlayerPrefs.GetInt("_comida"+a);
        _tijolo   = PlayerPrefs.GetInt("_tijolo"+a);
        // A slot that was never written has no count, so this defaults to 0 and loads empty lists,
        // with all four counters read as 0.
        max       = PlayerPrefs.GetInt("TAMANHO"+a, 0);
        for (int i = 0; i < max; i++)
        {
            indexTipos.Add(PlayerPrefs.GetInt("indexTipos"+i+a));      
            indexSubTipos.Add(PlayerPrefs.GetInt("indexSubTipos"+i+a));   
            indexRotacao.Add(PlayerPrefs.GetInt("indexRotacao"+i+a));    
            indexCor.Add(PlayerPrefs.GetInt("indexCor"+i+a));        
            estoque.Add(PlayerPrefs.GetInt("estoque"+i+a));         
            cont.Add(PlayerPrefs.GetFloat("cont"+i+a));            
            acionado.Add(PlayerPrefs.GetInt("acionado"+i+a) == TRUE ? true : false);        
            pos_x.Add(PlayerPrefs.GetInt("pos_x"+i+a));           
            pos_y.Add(PlayerPrefs.GetInt("pos_y"+i+a));           
         }
    }

    // conta quais arquivos estão ok
    public void iniciarFiles()
    {
        FILE1 = PlayerPrefs.GetInt("FILE1", FALSE) == TRUE ? true : false;
        FILE2 = PlayerPrefs.GetInt("FILE2", FALSE) == TRUE ? true : false;        
    }

    //deleta aquele arquivo
    public void deletarFile(int i)
    {
        // Only the flag changes; the slot's stored data stays in place. Values of i other than 1
        // or 2 do nothing.
        if(i == 1){FILE1  = false; PlayerPrefs.SetInt("FILE1", FALSE);}
        if(i == 2){FILE2  = false; PlayerPrefs.SetInt("FILE2", FALSE);}
    }

    //cria aquele arquivo
    public void createFile(int i)
    {
        if(i == 1){FILE1  = true; PlayerPrefs.SetInt("FILE1", TRUE);}
        if(i == 2){FILE2  = true; PlayerPrefs.SetInt("FILE2", TRUE);}
    }
}
