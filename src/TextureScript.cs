/*
 * In Awake, shows the pet chosen by StaticVariables.DogId. Odd IDs 1 to 7 enable Dogs and even IDs
 * 2 to 8 enable Cats. The first child of that group then gets the matching texture from Resources.
 * For example, DogId 5 shows Dogs with DogTexture3, and DogId 4 shows Cats with CatTexture2.
 */
using UnityEngine;

public class TextureScript : MonoBehaviour {

	public GameObject Dogs;
	public GameObject Cats;

	void Awake()
	{
		// An ID outside 1 to 8 toggles neither group and loads no texture.
		if(StaticVariables.DogId == 1 || StaticVariables.DogId  == 3 || StaticVariables.DogId == 5  || StaticVariables.DogId  == 7)
		{
			Dogs.SetActive (true);
			Cats.SetActive (false);
		}
		if(StaticVariables.DogId == 2 || StaticVariables.DogId  == 4 || StaticVariables.DogId == 6  || StaticVariables.DogId  == 8)
		{
			Dogs.SetActive (false);
			Cats.SetActive (true);
		}

		// Both groups need at least one child, since both are read whatever the ID.
		GameObject dog = Dogs.transform.GetChild(0).gameObject;
		GameObject cat = Cats.transform.GetChild(0).gameObject;

		if(StaticVariables.DogId == 1)
		{
			dog.transform.GetComponent<Renderer>().material.mainTexture= Resources.Load("DogTexture1", typeof(Texture)) as Texture;
		}
		if(StaticVariables.DogId  == 2)
		{
			cat.transform.GetComponent<Renderer>().material.mainTexture= Resources.Load("CatTexture1", typeof(Texture)) as Texture;
		}
		if(StaticVariables.DogId  == 3)
		{
			dog.transform.GetComponent<Renderer>().material.mainTexture= Resources.Load("DogTexture2", typeof(Texture)) as Texture;
		}
		if(StaticVariables.DogId  == 4)
		{
			cat.transform.GetComponent<Renderer>().material.mainTexture= Resources.Load("CatTexture2", typeof(Texture)) as Texture;
		}
		if(StaticVariables.DogId  == 5)
		{
			dog.transform.GetComponent<Renderer>().material.mainTexture= Resources.Load("DogTexture3", typeof(Texture)) as Texture;
		}
		if(StaticVariables.DogId  == 6)
		{
			cat.transform.GetComponent<Renderer>().material.mainTexture= Resources.Load("CatTexture3", typeof(Texture)) as Texture;
		}

		if(StaticVariables.DogId  == 7)
		{
			dog.transform.GetComponent<Renderer>().material.mainTexture= Resources.Load("DogTexture4", typeof(Texture)) as Texture;
		}
		if(StaticVariables.DogId  == 8)
		{
			cat.transform.GetComponent<Renderer>().material.mainTexture= Resources.Load("CatTexture4", typeof(Texture)) as Texture;
		}
	}
}
