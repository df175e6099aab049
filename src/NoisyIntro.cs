/*
 * Animates two noise overlays while the GameController reports the intro as playing, then fades
 * them out afterwards. During the intro it scrolls the texture offsets of the two sprites' atlas
 * materials toward opposite corners and fades both sprites; once the intro ends it fades the two
 * UITexture panels instead. Each atlas is read in Start and read again from its sprite if it is
 * still null.
 */
using UnityEngine;

public class NoisyIntro : MonoBehaviour {
	public UITexture NoisePanel1;
	public UITexture NoisePanel2;
	public UISprite NoiseSprite1;
	public UISprite NoiseSprite2;
	public float noisePanelMoveSpeed;
	public float fadeTime;
	public UIAtlas noiseAtlas;
	public UIAtlas noiseAtlas2;
	public float NoisePanelUVRect1X;
	public float NoisePanelUVRect1Y;
	public float NoisePanelUVRect2X;
	public float NoisePanelUVRect2Y;
	// Use this for initialization
	void Start () {
		// Cached so Update can offset each atlas material without looking it up every frame;
		// Update reads it again while it is null.
		noiseAtlas = NoiseSprite1.atlas;
		noiseAtlas2 = NoiseSprite2.atlas;
	}
	
	// Update is called once per frame
	void Update () {
		// Each Lerp covers a fixed fraction of the remaining gap per frame, e.g. with
		// Time.deltaTime * noisePanelMoveSpeed = 0.05, an offset at 0 moves to 5, then 9.75,
		// slowing as it nears 100 (or -100 for the second panel).
		if(GameController.instance.introplaying){
			NoisePanelUVRect1X = Mathf.Lerp(NoisePanelUVRect1X,100,Time.deltaTime * noisePanelMoveSpeed);
			NoisePanelUVRect1Y = Mathf.Lerp(NoisePanelUVRect1Y,100,Time.deltaTime * noisePanelMoveSpeed);
			NoisePanelUVRect2X = Mathf.Lerp(NoisePanelUVRect2X,-100,Time.deltaTime * noisePanelMoveSpeed);
			NoisePanelUVRect2Y = Mathf.Lerp(NoisePanelUVRect2Y,-100,Time.deltaTime * noisePanelMoveSpeed);
			if(noiseAtlas != null){
				// This changes the atlas's material itself, so anything else drawn with that
				// material scrolls with it.
				noiseAtlas.spriteMaterial.SetTextureOffset("_MainTex",new Vector2(NoisePanelUVRect1X,NoisePanelUVRect1Y));
			}
			else{
				noiseAtlas = NoiseSprite1.atlas;
			}
			
			if(noiseAtlas2 != null){
				noiseAtlas2.spriteMaterial.SetTextureOffset("_MainTex",new Vector2(NoisePanelUVRect2X,NoisePanelUVRect2Y));
			}
			else{
				noiseAtlas2 = NoiseSprite2.atlas;
			}
			// Sprite alpha eases toward 0 in the same way, so the noise fades out while it
			// scrolls; fadeTime acts as a rate, not a duration.
			NoiseSprite1.alpha = Mathf.Lerp(NoiseSprite1.alpha,0,Time.deltaTime * fadeTime);
			NoiseSprite2.alpha = Mathf.Lerp(NoiseSprite2.alpha,0,Time.deltaTime * fadeTime);
		}
		else{
			// After the intro only the panels fade, and the sprites keep whatever alpha they had
			// reached.
			NoisePanel1.alpha = Mathf.Lerp(NoisePanel1.alpha,0,Time.deltaTime * fadeTime);
			NoisePanel2.alpha = Mathf.Lerp(NoisePanel2.alpha,0,Time.deltaTime * fadeTime);
		}
	}
}
