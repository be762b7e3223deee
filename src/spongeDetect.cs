/*
 * Counts the soap spots the sponge has fully foamed and runs the end-of-soaping sequence once the
 * total hits the target for the current car. While this object's trigger overlaps an object tagged
 * soap, that spot's tk2dSprite fades in. When the spot is fully opaque, its BoxCollider is
 * switched off and GameManager.Instance.SoapVal goes up by one. SoapVal is then compared with a
 * target picked by GameManager.Instance.carNmbr. An exact match plays the celebration, stops
 * SaloonDrag on Sponge, hides drops and dirt, stops the rub sound and enables WaterBtn. This
 * component only reads carNmbr and only adds to SoapVal.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// OnTriggerStay is only called when a collider on this object is a trigger, and Unity also needs a
/// Rigidbody on one of the two touching objects.
/// </summary>
public class spongeDetect : MonoBehaviour

{//Start is called on the frame when a script is enabled just before
 //any of the Update methods is called the first time.
    /// <summary>
    /// Start and Update do nothing; all the work happens in OnTriggerStay.
    /// </summary>
    private void Start()
    {


	}
	
	//Update is called every frame, if the MonoBehaviour is enabled.
	private void Update()
	{
		
	}
	//Sent each frame where another object is within a trigger collider attached to this object.
	void OnTriggerStay(Collider col)
	{
		// Only colliders whose object is tagged soap count; any other overlap is ignored.
		if(col.transform.tag == "soap")
		{
			// Alpha grows by 0.7 per second of contact, so a spot starting at alpha 0 becomes
			// opaque after about 1 / 0.7 ≈ 1.43 seconds of rubbing. If the sponge leaves early,
			// the spot keeps its partial alpha and continues from there later.
			if(col.transform.gameObject.GetComponent<tk2dSprite>().color.a < 1) 
			{
				// The colour is rebuilt with white RGB, so any tint on the sprite is replaced and
				// only alpha carries over.
				col.transform.gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,col.transform.gameObject.GetComponent<tk2dSprite>().color.a + 0.7f * Time.deltaTime);
			}
			else
			{
				// Switching the collider off ends the trigger contact, so this spot stops
				// receiving stay callbacks and is counted only once. Without this, SoapVal would
				// rise every frame the sponge rested on a finished spot.
				col.transform.gameObject.GetComponent<BoxCollider>().enabled = false;
				// SoapVal is the running total for the whole car, and the checks below need exact
				// equality, so each step of one can land on a target.
				GameManager.Instance.SoapVal +=1;
			}
			// This check runs on every callback that touches a soap spot, not only on the frame
			// that counts one. Targets are 163 for carNmbr 0 and 1, 211 for 2, 146 for 3, 147 for
			// 4, 215 for 5 and 7, 283 for 6, 169 for 8 and 171 for 9; any other carNmbr never
			// finishes here.
			if(GameManager.Instance.SoapVal == 163 && (GameManager.Instance.carNmbr == 0 || GameManager.Instance.carNmbr == 1))
			{
				// The int Random.Range excludes its upper bound, so one of FinalParticles'
				// children 0 to 2 plays. GameObject.Find returns null for missing or inactive
				// objects, which would throw here.
				GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
				GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
				// Picks one of TaskSounds' children 0 to 3 at random.
				GameObject.Find("TaskSounds").transform.GetChild(UnityEngine.Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
				// Tells the SaloonDrag on Sponge to stop, so rubbing ends with the task.
				GameObject.Find("Sponge").GetComponent<SaloonDrag>().OnEnableFalse();
				// Setting alpha to zero hides each Drops child without destroying it; Find runs
				// again on every pass for both childCount and the child.
				for(int i=0; i<GameObject.Find("Drops").transform.childCount; i++)                                          //toate particulele dispar
				{
					GameObject.Find("Drops").transform.GetChild(i).gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
				}
				// The same hiding step is applied to every Dirt child.
				for(int i=0; i<GameObject.Find("Dirt").transform.childCount; i++)                                          //toate particulele dispar
				{
					GameObject.Find("Dirt").transform.GetChild(i).gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
				}
				// Stops the rubbing sound so it does not keep playing under the celebration.
				GameObject.Find("RubSound").GetComponent<AudioSource>().Stop();
				// Enabling tk2dButton makes the rinse button respond; AddComponent attaches a new
				// ScaleBtnEffect each time this block runs.
				GameObject.Find("WaterBtn").GetComponent<tk2dButton>().enabled = true;
				GameObject.Find("WaterBtn").AddComponent<ScaleBtnEffect>();
			}
			else if(GameManager.Instance.SoapVal == 211 && GameManager.Instance.carNmbr == 2)
			{
				// Same completion sequence as above, for carNmbr 2 when SoapVal equals 211.
				GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
				GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
				GameObject.Find("TaskSounds").transform.GetChild(UnityEngine.Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
				GameObject.Find("Sponge").GetComponent<SaloonDrag>().OnEnableFalse();
				for(int i=0; i<GameObject.Find("Drops").transform.childCount; i++)                                          //toate particulele dispar
				{
					GameObject.Find("Drops").transform.GetChild(i).gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
				}
				for(int i=0; i<GameObject.Find("Dirt").transform.childCount; i++)                                          //toate particulele dispar
				{
					GameObject.Find("Dirt").transform.GetChild(i).gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
				}
				GameObject.Find("RubSound").GetComponent<AudioSource>().Stop();
				// As above, the rinse button becomes usable only at this point.
				GameObject.Find("WaterBtn").GetComponent<tk2dButton>().enabled = true;
				GameObject.Find("WaterBtn").AddComponent<ScaleBtnEffect>();
			}
			else if(GameManager.Instance.SoapVal == 146 && GameManager.Instance.carNmbr == 3)
			{
				// Same completion sequence, for carNmbr 3 when SoapVal equals 146.
				GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
				GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
				GameObject.Find("TaskSounds").transform.GetChild(UnityEngine.Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
				GameObject.Find("Sponge").GetComponent<SaloonDrag>().OnEnableFalse();
				for(int i=0; i<GameObject.Find("Drops").transform.childCount; i++)                                          //toate particulele dispar
				{
					GameObject.Find("Drops").transform.GetChild(i).gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
				}
				for(int i=0; i<GameObject.Find("Dirt").transform.childCount; i++)                                          //toate particulele dispar
				{
					GameObject.Find("Dirt").transform.GetChild(i).gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
				}
				GameObject.Find("RubSound").GetComponent<AudioSource>().Stop();
				GameObject.Find("WaterBtn").GetComponent<tk2dButton>().enabled = true;
				GameObject.Find("WaterBtn").AddComponent<ScaleBtnEffect>();
			}
			else if(GameManager.Instance.SoapVal == 147 && GameManager.Instance.carNmbr == 4) 
			{
				// Same completion sequence, for carNmbr 4 when SoapVal equals 147.
				GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
				GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
				GameObject.Find("TaskSounds").transform.GetChild(UnityEngine.Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
				GameObject.Find("Sponge").GetComponent<SaloonDrag>().OnEnableFalse();
				for(int i=0; i<GameObject.Find("Drops").transform.childCount; i++)                                          //toate particulele dispar
				{
					GameObject.Find("Drops").transform.GetChild(i).gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
				}
				for(int i=0; i<GameObject.Find("Dirt").transform.childCount; i++)                                          //toate particulele dispar
				{
					GameObject.Find("Dirt").transform.GetChild(i).gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
				}
				GameObject.Find("RubSound").GetComponent<AudioSource>().Stop();
				GameObject.Find("WaterBtn").GetComponent<tk2dButton>().enabled = true;
				GameObject.Find("WaterBtn").AddComponent<ScaleBtnEffect>();
			}
			else if(GameManager.Instance.SoapVal == 215 && (GameManager.Instance.carNmbr == 5 || GameManager.Instance.carNmbr == 7))
			{
				// Same completion sequence, shared by carNmbr 5 and 7 at 215.
				GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
				GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
				GameObject.Find("TaskSounds").transform.GetChild(UnityEngine.Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
				GameObject.Find("Sponge").GetComponent<SaloonDrag>().OnEnableFalse();
				for(int i=0; i<GameObject.Find("Drops").transform.childCount; i++)                                          //toate particulele dispar
				{
					GameObject.Find("Drops").transform.GetChild(i).gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
				}
				for(int i=0; i<GameObject.Find("Dirt").transform.childCount; i++)                                          //toate particulele dispar
				{
					GameObject.Find("Dirt").transform.GetChild(i).gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
				}
				GameObject.Find("RubSound").GetComponent<AudioSource>().Stop();
				GameObject.Find("WaterBtn").GetComponent<tk2dButton>().enabled = true;
				GameObject.Find("WaterBtn").AddComponent<ScaleBtnEffect>();
			}
			else if(GameManager.Instance.SoapVal == 283 && GameManager.Instance.carNmbr == 6)
			{
				// Same completion sequence, for carNmbr 6 at 283, the largest target.
				GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
				GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
				GameObject.Find("TaskSounds").transform.GetChild(UnityEngine.Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
				GameObject.Find("Sponge").GetComponent<SaloonDrag>().OnEnableFalse();
				for(int i=0; i<GameObject.Find("Drops").transform.childCount; i++)                                          //toate particulele dispar
				{
					GameObject.Find("Drops").transform.GetChild(i).gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
				}
				for(int i=0; i<GameObject.Find("Dirt").transform.childCount; i++)                                          //toate particulele dispar
				{
					GameObject.Find("Dirt").transform.GetChild(i).gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
				}
				GameObject.Find("RubSound").GetComponent<AudioSource>().Stop();
				GameObject.Find("WaterBtn").GetComponent<tk2dButton>().enabled = true;
				GameObject.Find("WaterBtn").AddComponent<ScaleBtnEffect>();
			}
			else if(GameManager.Instance.SoapVal == 169 && GameManager.Instance.carNmbr == 8)
			{
				// Same completion sequence, for carNmbr 8 when SoapVal equals 169.
				GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
				GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
				GameObject.Find("TaskSounds").transform.GetChild(UnityEngine.Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
				GameObject.Find("Sponge").GetComponent<SaloonDrag>().OnEnableFalse();
				for(int i=0; i<GameObject.Find("Drops").transform.childCount; i++)                                          //toate particulele dispar
				{
					GameObject.Find("Drops").transform.GetChild(i).gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
				}
				for(int i=0; i<GameObject.Find("Dirt").transform.childCount; i++)                                          //toate particulele dispar
				{
					GameObject.Find("Dirt").transform.GetChild(i).gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
				}
				GameObject.Find("RubSound").GetComponent<AudioSource>().Stop();
				GameObject.Find("WaterBtn").GetComponent<tk2dButton>().enabled = true;
				GameObject.Find("WaterBtn").AddComponent<ScaleBtnEffect>();
			}
			else if(GameManager.Instance.SoapVal == 171 && GameManager.Instance.carNmbr == 9)
			{
				// Same completion sequence, for carNmbr 9 when SoapVal equals 171.
				GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
				GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
				GameObject.Find("TaskSounds").transform.GetChild(UnityEngine.Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
				GameObject.Find("Sponge").GetComponent<SaloonDrag>().OnEnableFalse();
				for(int i=0; i<GameObject.Find("Drops").transform.childCount; i++)                                          //toate particulele dispar
				{
					GameObject.Find("Drops").transform.GetChild(i).gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
				}
				for(int i=0; i<GameObject.Find("Dirt").transform.childCount; i++)                                          //toate particulele dispar
				{
					GameObject.Find("Dirt").transform.GetChild(i).gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
				}
				GameObject.Find("RubSound").GetComponent<AudioSource>().Stop();
				GameObject.Find("WaterBtn").GetComponent<tk2dButton>().enabled = true;
				// Last step for carNmbr 9: the rinse button gets its scale effect.
				GameObject.Find("WaterBtn").AddComponent<ScaleBtnEffect>();
			}
		}
	}
	

}
