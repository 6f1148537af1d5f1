/*
 * Plays a startup slideshow. The Start coroutine loads numbered images Splash/1.png through
 * Splash/9.png from the streaming assets folder and stops at the first one that is missing or
 * fails. Update then shows each image for about 1.5 seconds before SplashFinished loads scene 1.
 * splashSprites stays empty until loading ends, so Update does nothing meanwhile, and if no image
 * loads the scene switches at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class Splash : MonoBehaviour
{
    Image splashImage;
    Sprite[] splashSprites = new Sprite[] { };

    float delay = 1.5f;

    bool finished;
    int index;
    float timePassed;

    IEnumerator Start()
    {
        var sprs = new List<Sprite>();
        for (var i = 1; i < 10; i++)
        {
            var path = System.IO.Path.Combine(Application.streamingAssetsPath, string.Format("Splash/{0}.png", i));
            // A path containing "://" is a URL that File cannot open, so it is fetched through
            // WWW; any other path is read from disk.
            if (path.Contains("://"))
            {
                using (var w = new WWW(path))
                {
                    yield return w;
                    if (w.isDone && string.IsNullOrEmpty(w.error))
                    {
                        var tex = w.texture;
                        var sp = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.zero, 100f);
                        if (sp != null)
                            sprs.Add(sp);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            else if (System.IO.File.Exists(path))
            {
                var tex = new Texture2D(2, 2, TextureFormat.RGBA32, false);
                tex.LoadImage(System.IO.File.ReadAllBytes(path));
                var sp = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.zero, 100f);
                if (sp != null)
                    sprs.Add(sp);
            }
            else
            {
                break;
            }
        }
        splashSprites = sprs.ToArray();
        this.splashImage = GetComponent<Image>();
        if (index < splashSprites.Length)
        {
            this.splashImage.enabled = true;
            ChangeSplash(index);
        }
        else
        {
            SplashFinished();
        }
    }

    void ChangeSplash(int index)
    {
        this.splashImage.sprite = splashSprites[index];
        var tex = splashImage.sprite.texture;
        // Fits the image to the screen width: with a 1080-pixel screen and a 540-pixel texture, s
        // is 2. It is applied to both axes after SetNativeSize, which keeps the aspect ratio.
        var s = (float)Screen.width / (float)tex.width;
        this.splashImage.SetNativeSize();
        this.splashImage.rectTransform.localScale = new Vector3(s, s, 1);
    }

    void Update()
    {
        if (!finished && this.index < splashSprites.Length)
        {
            timePassed += Time.deltaTime;

            // The comparison is strictly greater than delay, so each image shows for slightly over
            // 1.5 seconds; finished then stops later updates.
            if (timePassed > delay)
            {
                this.index++;
                this.timePassed = 0;

                if (this.index < splashSprites.Length)
                {
                    ChangeSplash(this.index);
                }
                else
                {
                    SplashFinished();
                }
            }
        }
    }

    void SplashFinished()
    {
        this.finished = true;
        Application.LoadLevel(1);
    }
}
