/*
 * Adds LoopSpeed to the renderer's main texture offset every frame, so the texture scrolls
 * continuously.
 */
using UnityEngine;

public class UI_WordBGLoop : MonoBehaviour {

    public Vector2 LoopSpeed = new Vector2(0.001f, 0);    

    private Vector2 offsetValue;

    void Start()
    {

    }
	// Update is called once per frame
	void Update () {

        offsetValue += LoopSpeed;
        GetComponent<Renderer>().material.mainTextureOffset = offsetValue;
    }

    


}
