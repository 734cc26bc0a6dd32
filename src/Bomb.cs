using UnityEngine;
using System.Collections;

/// <summary>
/// Bomb that spreads explosions outward in four directions until a wall on levelMask blocks each
/// line.
/// </summary>
public class Bomb : InfoType
{
	public AudioClip explosionSound;
	public GameObject explosionPrefab;
	public LayerMask levelMask;		//What layer the walls are on.

	private bool exploded = false;
	void Start()
	{
        
    }

	//Instantiate explosions in four directions
	public void Explode()
	{
        AudioSource.PlayClipAtPoint(explosionSound, transform.position);	//Play explosion sound

		GameObject bombEffect = Instantiate(explosionPrefab, transform.position, Quaternion.identity);
        // Each explosion copies the bomb's owner type and ParentGo so the damage it deals is
        // credited to whoever placed the bomb.
        bombEffect.GetComponent<InfoType>().SetInfoType(GetInfoType());
        bombEffect.GetComponent<InfoType>().ParentGo = this.ParentGo;

        //Create explosions in four directions
        StartCoroutine(CreateExplosions(Vector3.forward));
		StartCoroutine(CreateExplosions(Vector3.right));
		StartCoroutine(CreateExplosions(Vector3.back));
		StartCoroutine(CreateExplosions(Vector3.left));
		
		GetComponent<MeshRenderer>().enabled = false;		//Hide the bomb model
		GetComponentInChildren<SkinnedMeshRenderer>().enabled = false;		//Hide the bomb mesh
		exploded = true;	

		// Disabling the collider at once stops the hidden bomb from being hit or triggering again
		// during the 0.3 second wait before it is destroyed.
		transform.FindChild("Collider").gameObject.SetActive (false);
		Destroy(gameObject, .3f);		//Destroy the bomb after the explosion have been shown		
	}

	IEnumerator CreateExplosions(Vector3 direction)
	{
		// Each step reaches one unit further; with ShootRange 2 the loop runs i = 1..4, so up to
		// four explosions per direction before a wall stops it.
		for (int i = 1; i < ShootRange + 3; i++)
		{
			RaycastHit hit;

			//If the raycast hits one of the walls defined in levelMask, then stop
			Physics.Raycast (transform.position + new Vector3 (0, .5f, 0), direction, out hit, i, levelMask);
			
			if (!hit.collider)
			{
                GameObject boomEffect = Instantiate(explosionPrefab, transform.position + (i * direction), explosionPrefab.transform.rotation);
                boomEffect.GetComponent<InfoType>().SetInfoType(GetInfoType());
                boomEffect.GetComponent<InfoType>().ParentGo = ParentGo;
            }
            else
            {
				break;
			}

			//Wait a bit for each explosion so it looks like the explosion is growing in each direction
			yield return new WaitForSeconds(.05f);
		}
	}
    void FixedUpdate()
    {
    
    }
}
