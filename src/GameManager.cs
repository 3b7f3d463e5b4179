/*
 * Holds state shared across scenes and scripts in one lazily created object: the first read of
 * Instance builds it, and the private constructor keeps any other instance from being made.
 */
using UnityEngine;

public class GameManager  {

    static GameManager instance;

    GameManager()
    {
    }
    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }
    /// <summary>
    /// Set by Drag on every press and read on release.
    /// </summary>
    public Vector3 is_old_position;
    public bool bowlMove =true;
    public int step=1;
    public bool milkFactory;
    public bool sugarFactory;
    public bool flourFactory;
    public bool eggFactory;
    public bool doorOpen;
    public bool cheez_factory;
    public bool oil_factory;
    public bool cream_factory;
    public bool salt_factory;
    public int shape;
    public int topping;
    public int btn_counter;
    public GameObject dryObj;
    public bool spoon_dig;
}
