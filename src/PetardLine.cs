/*
 * Plays a two-stage explosion: Boom hides the fuse and the first petard and shows its effect, then
 * Update counts down a random delay before doing the same for the second; Reset restores both
 * sprites and cancels a pending second blast.
 */
using UnityEngine;

public class PetardLine : MonoBehaviour 
{
	public AudioClip effectSound;
	public GameObject effectObject1;
	public GameObject effectObject2;
	public UI2DSprite petardSprite1;
	public UI2DSprite petardSprite2;
	public UI2DSprite fuseSprite;
	public float secondBoomDelay;
	public bool needSecondBoom = false;
	public Vector2 secondBoom = new Vector2(0.1f, 0.4f);
	
	void Start()
	{
		// Each effect object is the first child of its petard sprite, replacing any value set in
		// the inspector.
		effectObject1 = petardSprite1.transform.GetChild(0).gameObject;
		effectObject2 = petardSprite2.transform.GetChild(0).gameObject;
	}
	
	void Update()
	{
		UpdateSecondBoomTimer();
	}
	
	void UpdateSecondBoomTimer()
	{
		if (needSecondBoom)
		{
			secondBoomDelay -= Time.deltaTime;
			if (secondBoomDelay <= 0)
			{
				needSecondBoom = false;
				PlayEffect(effectObject2);
				petardSprite2.enabled = false;
			}
		}
	}
	
	public void Boom()
	{
		// Random.Range with floats may return either bound, so the second blast comes 0.1 to 0.4
		// seconds later by default.
		secondBoomDelay = Random.Range(secondBoom.x, secondBoom.y);
		needSecondBoom = true;
		fuseSprite.enabled = false;
		PlayEffect(effectObject1);
		petardSprite1.enabled = false;
	}
	
	void PlayEffect(GameObject effectObject)
	{
		effectObject.SetActive(true);
		AudioPlayerScript.Instance.PlaySound(effectSound.name);
	}
	
	public void Reset()
	{
		petardSprite1.enabled = true;
		petardSprite2.enabled = true;
		fuseSprite.enabled = true;
		effectObject1.SetActive(false);
		effectObject2.SetActive(false);
		needSecondBoom = false;
	}
}
