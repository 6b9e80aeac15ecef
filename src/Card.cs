/*
 * Holds a card's texture, placeholder sprite, text fields and celho flag.
 */
using UnityEngine;

public class Card : MonoBehaviour {
	public Texture textureGioc;
	public Sprite mancaTexture;
	public string pLastname,pName,pClub,pDate,pLieu,pTaille,pPoids,pPoste,pNum;
	public bool celho;
}
