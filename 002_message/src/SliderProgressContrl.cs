/*
 * Places one sprite at each evenly spaced slider position by moving the slider's thumb there and
 * copying its position.
 */
using UnityEngine;

public class SliderProgressContrl : MonoBehaviour {

    public UISprite[] sprites;

	// Use this for initialization
	void Start () {
        UISlider slider = transform.GetComponent<UISlider>();
        float spriteCount = sprites.Length;
        // With 5 sprites the step is 0.25, giving values 0, 0.25, 0.5, 0.75 and 1.
        float valueInterval = 1f / (spriteCount - 1);        
        float currentValue = slider.value;
        for(int i=0; i < spriteCount; i++)
        {
            slider.value = i * valueInterval;
            // Relies on setting value moving the thumb at once; the value is restored after the
            // loop.
            sprites[i].transform.localPosition = slider.thumb.localPosition;
        }
        slider.value = currentValue;        
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
}
