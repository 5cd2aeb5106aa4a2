/*
 * A spinning coin that Awake hides and recriar shows at a grid cell, storing the cell in
 * donoX/donoY and a base position to which voltarPosOriginal eases it back.
 */
using UnityEngine;

public class MonedaScript : MonoBehaviour
{
    private const float SPEED = 400f;
    public int donoX;
    public int donoY;
    public int valor;
    public Vector3 posOriginal;

    private void Awake()
    {
        donoX = donoY = 0;
        posOriginal = new Vector3(0, 0, 0);
        valor = 100;
        desaparecer();
    }

    // Update is called once per frame
    private void Update()
    {
        this.transform.Rotate(new Vector3(0, Time.deltaTime * SPEED, 0));
    }

    public void recriar(int _x, int _y, float _z)
    {
        // Grid Y goes to world Z and _z gives the height.
        posOriginal = new Vector3(_x, _z, _y);
        transform.position = posOriginal;
        donoX = _x;
        donoY = _y;
        aparecer();
    }

    public void voltarPosOriginal()
    {
        if (transform.position != posOriginal)
        {
            // Moves 10% of the remaining distance per call, e.g. 1 unit away becomes 0.9 and then
            // 0.81; Vector3 != uses Unity's small tolerance, so the calls stop moving it once it
            // is close enough.
            transform.position = Vector3.Lerp(transform.position, posOriginal, 0.1f);
        }
    }

    public void aparecer()
    {
        this.gameObject.SetActive(true);
    }

    public void desaparecer()
    {
        this.gameObject.SetActive(false);
    }
}
