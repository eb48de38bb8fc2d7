/*
 * A pick screen for helper characters, where each helper costs badges and the screen closes once
 * two have been chosen. Use is stored per save file in SecurePrefs. On enable, used slots are
 * marked with harangSlot objects and the count goes into selectedInt. The screen closes itself
 * when badges are below 2 or any two helpers are already used. Unaffordable prices are tinted red,
 * and a video-ad button shows only when something is unaffordable and an ad can be watched. Each
 * buy method checks the price, saves the use, deducts and saves badges, then may close the screen
 * through Manager.instance.skipHelpCallScreen.
 */
using UnityEngine;

using UnityEngine.UI;

public class helpCallScreen : MonoBehaviour {

	public GameObject harangSlot1;
	public GameObject harangSlot2;
	public GameObject harangSlot3;

	public int selectedInt;
	public Image price1;
	public Image price2;
	public Image price3;

	public static helpCallScreen instance;
	public enum UsedHelpCallCharacter{
		miramBato,
		cayatanoMiriam,
		batoCayatano
	}
	public UsedHelpCallCharacter helpCallCharacterUsed;
	public GameObject buttonVideoAds;

	/// <summary>
	/// Badge costs: bato 12, cayatano 20, miriam 7. Slots map as 1 bato, 2 miriam, 3 cayatano.
	/// </summary>
	int batoPrice = 12;
	int cayatanoPrice = 20;
	int miriamPrice = 7;

	// Use this for initialization
	void Start () {
		// The static instance is set only in Start, so code that reads it before then gets null.
		instance = FindObjectOfType(typeof(helpCallScreen)) as helpCallScreen;
	}

	public void OnEnable (){
		// selectedInt is rebuilt from saved data on every enable, counting one for each helper
		// already used.
		selectedInt = 0;

		if(PlayerPrefs.GetInt(GameVars.instance.saveFileName + "cayatanoUnlocked") == 1){
			Manager.instance.cayatanoLockScreen.SetActive(false);
		}else{
			Manager.instance.cayatanoLockScreen.SetActive(true);
		}

		//MIRIAM
		if( SecurePrefs.GetInt("miriamUsed"+GameVars.instance.saveFileName) == 1 ){
			harangSlot2.SetActive(true);
			price2.gameObject.SetActive(false);
			selectedInt ++;
		}else{
			price2.gameObject.SetActive(true);
			harangSlot2.SetActive(false);
		}

		//BATO
		if( SecurePrefs.GetInt("batoUsed"+GameVars.instance.saveFileName) == 1 ){
			harangSlot1.SetActive(true);
			price1.gameObject.SetActive(false);
			selectedInt++;
		}else{
			price1.gameObject.SetActive(true);
			harangSlot1.SetActive(false);
		}

		//CAYATANO
		if( SecurePrefs.GetInt("cayatanoUsed"+GameVars.instance.saveFileName) == 1 ){
			harangSlot3.SetActive(true);
			price3.gameObject.SetActive(false);
			selectedInt ++;
		}else{
			price3.gameObject.SetActive(true);
			harangSlot3.SetActive(false);
		}

		// The slot display is set up before this check, and the screen closes without price
		// tinting when badges are below 2.
		if( Manager.instance.TATAY_BADGE < 2 ) {
			this.gameObject.SetActive(false);
			return;
		}else{
			Invoke("checkIfPriceIsRed", 0.01f);
		}


		// Having any two helpers already used closes the screen and starts play at once.
		if( ((SecurePrefs.GetInt("batoUsed"+GameVars.instance.saveFileName) == 1) && (SecurePrefs.GetInt("miriamUsed"+GameVars.instance.saveFileName) == 1)) ||
			((SecurePrefs.GetInt("cayatanoUsed"+GameVars.instance.saveFileName) == 1) && (SecurePrefs.GetInt("miriamUsed"+GameVars.instance.saveFileName) == 1)) ||
		   	((SecurePrefs.GetInt("cayatanoUsed"+GameVars.instance.saveFileName) == 1) && (SecurePrefs.GetInt("batoUsed"+GameVars.instance.saveFileName) == 1)) )
		{
			this.gameObject.SetActive(false);
			GameVars.instance.startNow(true);
			print("set 1");
			return;
		}

	}

	/// <summary>
	/// The button is hidden first and shown only if any price is above the current badges. For
	/// example, with 10 badges, bato (12) and cayatano (20) turn red, miriam (7) stays white, and
	/// the button is shown.
	/// </summary>
	public void checkIfPriceIsRed(){
		buttonVideoAds.SetActive(false);

		if( cayatanoPrice > Manager.instance.TATAY_BADGE ){
			buttonVideoAds.SetActive(true);
			price3.color = Color.red;
		}else{
			price3.color = Color.white;
		}
		if( batoPrice > Manager.instance.TATAY_BADGE ){
			buttonVideoAds.SetActive(true);
			price1.color = Color.red;
		}else{
			price1.color = Color.white;
		}
		if( miriamPrice > Manager.instance.TATAY_BADGE ){
			buttonVideoAds.SetActive(true);
			price2.color = Color.red;
		}else{
			price2.color = Color.white;
		}

		// The button stays hidden without internet or a ready rewarded ad, whatever the prices.
		if( Manager.instance.hasInternetConnection == false || UnityAds.instance.rewardAdIsReady() == false ){
			buttonVideoAds.SetActive(false);
		}

	}

	public void BUY_MIRIAM_JUTSU(){

		if( Manager.instance.TATAY_BADGE < miriamPrice ) { 
			GameVars.instance.showNotEnoughBadgeNotify();
			return;
		}

		// The use is saved before badges are deducted, and the new total is saved right after.
		SecurePrefs.SetInt("miriamUsed"+GameVars.instance.saveFileName, 1);
		harangSlot2.SetActive(true);
		Manager.instance.TATAY_BADGE -= miriamPrice;
		GameVars.instance.saved_tatayBadge();
		selectedInt++;
		print("buy miriam");
		checkIfNeedToClose();
		SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_buyShop, 1, false);

		// If bato can no longer be bought, the screen is skipped. For example, 15 badges minus 7
		// leaves 8, which is below 12.
		if( Manager.instance.TATAY_BADGE < batoPrice ) { 
			Manager.instance.skipHelpCallScreen();
		}

	}
	public void BUY_BATO_DELAROSA(){

		if( Manager.instance.TATAY_BADGE < batoPrice ) { 
			GameVars.instance.showNotEnoughBadgeNotify();
			return;
		}

		// Only the bato purchase sets this GameVars flag.
		GameVars.instance.kakabiliLngNiBato = true;
		SecurePrefs.SetInt("batoUsed"+GameVars.instance.saveFileName, 1);
		harangSlot1.SetActive(true);
		Manager.instance.TATAY_BADGE -= batoPrice;
		GameVars.instance.saved_tatayBadge();
		selectedInt++;
		print("buy bato");
		checkIfNeedToClose();
		SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_buyShop, 1, false);

		if( lorravelTools.randomInt(0,1) == 1){
			SoundSystem.instance.playAudioClip(SoundSystem.instance.batoMenu1, 1, false);
		}else{
			SoundSystem.instance.playAudioClip(SoundSystem.instance.batoMenu2, 1, false);
		}

		// After bato or cayatano, only the cheapest price, miriam at 7, is checked before
		// skipping.
		if( Manager.instance.TATAY_BADGE < miriamPrice ) {
			Manager.instance.skipHelpCallScreen();
		}

	}
	public void BUY_CAYATANO_LASER(){

		if( Manager.instance.TATAY_BADGE < cayatanoPrice ) { 
			GameVars.instance.showNotEnoughBadgeNotify();
			return;
		}

		SecurePrefs.SetInt("cayatanoUsed"+GameVars.instance.saveFileName, 1);

		harangSlot3.SetActive(true);
		Manager.instance.TATAY_BADGE -= cayatanoPrice;
		GameVars.instance.saved_tatayBadge();
		selectedInt++;
		print("buy cayatano laser");
		checkIfNeedToClose();
		SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_buyShop, 1, false);

		if( Manager.instance.TATAY_BADGE < miriamPrice ) {
			Manager.instance.skipHelpCallScreen();
		}

	}

	public void checkIfNeedToClose(){
		// Two chosen helpers is the limit, whether they came from saved data or from purchases on
		// this screen.
		if( selectedInt >= 2 ) {
			Manager.instance.skipHelpCallScreen();
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
