/*
 * Draws a coloured outline around geometry as a camera image effect. Before the main camera
 * renders, OnPreRender has outterLineCamera draw into a fixed 512x512 texture with a flat-colour
 * shader. OnRenderImage blurs that texture by ping-ponging two temporary buffers through
 * FourTapCone, runs a cutoff pass, and composites the result over the scene. Materials are built
 * lazily and checked in Start, which must run first because it creates the texture used every
 * frame.
 */
using System.Globalization;
using UnityEngine;

[RequireComponent (typeof (Camera))]
public class BuildingOutLinePostEffect : MonoBehaviour
{
	public Camera outterLineCamera;

	public float intensity = 4.0f;

	public int Iterations = 4;

	public float Spread = 1.7f;

	/// <summary>
	/// Baked into the shader text the first time outterLineMat is read, so later changes do not
	/// reach that material.
	/// </summary>
	public Color outterColor = new Color(0.9843137f, 1.0f, 0.0f, 1.0f);

	private Material m_CompositeMaterial = null;
	private Material m_BlurMaterial = null;
	private Material m_cutoffMaterial = null;
	private Material m_outterLineMat = null;
	private RenderTexture outterLineTexture = null;

	protected Material compositeMaterial
	{
		get
		{
			if (m_CompositeMaterial == null) {
				m_CompositeMaterial = new Material(Shader.Find("Hidden/OutterLineComposer"));
				m_CompositeMaterial.hideFlags = HideFlags.HideAndDontSave;
			}
			return m_CompositeMaterial;
		}
	}

	protected Material blurMaterial
	{
		get {
			if (m_BlurMaterial == null) {
				m_BlurMaterial = new Material(Shader.Find("Hidden/OutterLineShapeBlur"));
				m_BlurMaterial.hideFlags = HideFlags.HideAndDontSave;
			}
			return m_BlurMaterial;
		}
	}

	protected Material cutoffMaterial
	{
		get {
			if (m_cutoffMaterial == null) {
				m_cutoffMaterial = new Material(Shader.Find("Hidden/OutterLineCutoffBody"));
				m_cutoffMaterial.hideFlags = HideFlags.HideAndDontSave;
			}
			return m_cutoffMaterial;
		}
	}

	protected Material outterLineMat
	{
		get
		{
			if (m_outterLineMat == null) {
				// Invariant culture keeps the decimal separator a dot, so locales that use a comma
				// still produce parseable shader text.
				m_outterLineMat = new Material("Shader\"Hidden/SolidBody1\"{SubShader{Pass{Color(" + outterColor.r.ToString(CultureInfo.InvariantCulture) + "," + outterColor.g.ToString(CultureInfo.InvariantCulture) + "," + outterColor.b.ToString(CultureInfo.InvariantCulture) + "," + outterColor.a.ToString(CultureInfo.InvariantCulture) + ")}}}");
				m_outterLineMat.hideFlags = HideFlags.HideAndDontSave;
				m_outterLineMat.shader.hideFlags = HideFlags.HideAndDontSave;
			}
			return m_outterLineMat;
		}
	}

	void Start ()
	{
		if (!SystemInfo.supportsImageEffects)
		{
			enabled = false;
			return;
		}

		if (!blurMaterial.shader.isSupported)
			enabled = false;

		if (!compositeMaterial.shader.isSupported)
			enabled = false;

		if (!cutoffMaterial.shader.isSupported)
			enabled = false;

		if (!outterLineMat.shader.isSupported)
			enabled = false;

		if (!enabled)
			LogWrapper.LogWarning("Image Effect not supported");

		// Created only once and freed in OnDestroy; OnPreRender and OnRenderImage both need it
		// non-null.
		if (!outterLineTexture) {

			int rtW = (int)GetComponent<Camera>().pixelWidth / 2;
			int rtH = (int)GetComponent<Camera>().pixelHeight / 2;

			rtW = 512;
			rtH = 512;

			LogWrapper.LogInfo("create render texture for image effect, " + rtW + "x" + rtH);
			outterLineTexture = new RenderTexture(rtW, rtH, 16);
			outterLineTexture.hideFlags = HideFlags.DontSave;
		}
	}

	public void FourTapCone (RenderTexture source, RenderTexture dest, int iteration)
	{
		// Offset grows with each pass: with Spread 1.7, pass 0 samples at 0.5 and pass 2 at 0.5 +
		// 2 × 1.7 = 3.9.
		float off = 0.5f + iteration * Spread;
		dest.MarkRestoreExpected(); // don't clear, we overwrite the whole render target

		Graphics.BlitMultiTap (source, dest, blurMaterial,
			new Vector2(off, off),
			new Vector2(-off, off),
			new Vector2(off, -off),
			new Vector2(-off, -off));	
	}

	void OnPreRender()
	{
		outterLineCamera.targetTexture = outterLineTexture;
		// Matching the main camera's aspect keeps the outline aligned with the scene though the
		// target texture is square.
		outterLineCamera.aspect = GetComponent<Camera>().aspect;
		outterLineCamera.RenderWithShader(outterLineMat.shader, "");
	}

	private void OnDestroy()
	{
		Destroy(outterLineTexture);
		outterLineTexture = null;
	}

	// pass0 - cutoff the body and keep the outter line only
	// pass1 - blur the outter line
	// pass2 - compose the original scene, and the blurred outter line
	void OnRenderImage (RenderTexture source, RenderTexture destination)
	{
		// Clamping keeps inspector edits to 0–15 passes and a 0.5–6 spread before they reach the
		// blur loop.
		Iterations = Mathf.Clamp(Iterations, 0, 15);
		Spread = Mathf.Clamp(Spread, 0.5f, 6f);
	
		RenderTexture buffer_0 = RenderTexture.GetTemporary(outterLineTexture.width, outterLineTexture.height, 0);
		RenderTexture buffer_1 = RenderTexture.GetTemporary(outterLineTexture.width, outterLineTexture.height, 0);

		//render outterLineTexture to buffer_0
		Graphics.Blit(outterLineTexture, buffer_0);

		compositeMaterial.SetFloat("_intensity", intensity);

		bool oddEven = true;
		
		for(int i=0;i<Iterations;i++)
		{ 	
			// Pass 0 reads buffer_0 and writes buffer_1, pass 1 reads buffer_1 and writes
			// buffer_0, and so on.
			if(oddEven)
				FourTapCone (buffer_0, buffer_1, i);
			else
				FourTapCone (buffer_1, buffer_0, i);
		
			oddEven = !oddEven;
		}

		// After an even number of passes, zero included, oddEven is still true and the newest
		// result is in buffer_0; otherwise it is in buffer_1, which the cutoff and composite steps
		// then use.
		if (oddEven) {

			Graphics.Blit (outterLineTexture, buffer_0, cutoffMaterial);

			// The plain scene is copied first so the composite blit draws the outline on top of
			// it.
			Graphics.Blit (source, destination);
			Graphics.Blit (buffer_0, destination, compositeMaterial);

		}
		else {
			Graphics.Blit (outterLineTexture, buffer_1, cutoffMaterial);
		
			Graphics.Blit (source, destination);
			Graphics.Blit (buffer_1, destination, compositeMaterial);
		}

		// Both buffers are returned every frame and requested again on the next call.
		RenderTexture.ReleaseTemporary(buffer_0);
		RenderTexture.ReleaseTemporary(buffer_1);

	}

	[ContextMenu("en")]
	public void EnableOutlineInEditor()
	{
		if (!Application.isEditor)
			return;
		
		this.enabled = true;

		// Only in the editor, objects tagged Outline move to the OutLine layer;
		// DisableOutlineInEditor moves them back to Default.
		GameObject[] gos = GameObject.FindGameObjectsWithTag("Outline");
		for (int i = 0; i < gos.Length; ++i) {
			gos[i].layer = LayerMask.NameToLayer("OutLine");
		}
	}


	[ContextMenu("dis")]
	public void DisableOutlineInEditor()
	{
		if (!Application.isEditor)
			return;
		
		this.enabled = false;
		
		GameObject[] gos = GameObject.FindGameObjectsWithTag("Outline");
		for (int i = 0; i < gos.Length; ++i) {
			gos[i].layer = LayerMask.NameToLayer("Default");
		}
	}

}
