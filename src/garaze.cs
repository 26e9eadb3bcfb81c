/*
 * Runs a garage screen where the player browses five cars by index, buys cars 1 to 4 with saved
 * money and marks one car as the one in use, keeping it all in PlayerPrefs. Start loads money,
 * purchase flags, in-use flags and the saved index. Each Update first handles clicks on arrow,
 * buy, activate and back objects by raycasting from the main camera, then chooses which car model
 * and which of the buy, price, activate or in-use objects to show for the current index, then
 * wraps the index. OnGUI prints the money.
 */
using UnityEngine;

public class Garaze : MonoBehaviour {
/// <summary>
/// Browse index, 0 to 4. Index 0 is the free car; indices 1 to 4 map to open_buy_car to
/// open_buy_car4, to ACTIVE_CARS_2 to ACTIVE_CARS_5 and to Price_car[0] to Price_car[3].
/// </summary>
public static int Select_Car = 0;
/// <summary>
/// Saved under the money_game key; read by OnGUI for display.
/// </summary>
public static int Money = 0;
public static int Select_Car_ACTIVE = 0;
/// <summary>
/// Purchase flags for cars 1 to 4: 0 means not bought, 1 means bought. Saved under open_buy_car1 to
/// open_buy_car4.
/// </summary>
public int open_buy_car = 0;
public int open_buy_car2 = 0;
public int open_buy_car3 = 0;
public int open_buy_car4 = 0;
	public GameObject[] Cars;
	public GameObject[] Select_but_car;
	public GameObject back_menu;
	public GameObject buy_car;
	public GameObject select_car_m;
	public GameObject Active_car;

	public GUIText MONEY_GUI_TEXT;
/// <summary>
/// In-use flags for the five cars. Activation and the S key always set exactly one of them to 1 and
/// the other four to 0.
/// </summary>
public int ACTIVE_CARS_1 = 0;
public int ACTIVE_CARS_2 = 0;
public int ACTIVE_CARS_3 = 0;
public int ACTIVE_CARS_4 = 0;
public int ACTIVE_CARS_5 = 0;
public GameObject [] Price_car;
public static int new_game = 0;
private RaycastHit hit;

	// Use this for initialization
	void Start () {
	
// Each read passes the field's current value as the default, so a key that was never saved keeps
// that value; on a first run that gives index 0 and 0 money.
Select_Car = PlayerPrefs.GetInt("Select_cars_enter", Select_Car);
		Money = PlayerPrefs.GetInt("money_game", Money);
open_buy_car = PlayerPrefs.GetInt("open_buy_car1", open_buy_car);
		open_buy_car2 = PlayerPrefs.GetInt("open_buy_car2", open_buy_car2);
		open_buy_car3 = PlayerPrefs.GetInt("open_buy_car3", open_buy_car3);
		open_buy_car4 = PlayerPrefs.GetInt("open_buy_car4", open_buy_car4);

ACTIVE_CARS_1 = PlayerPrefs.GetInt("ACTIVE_CARSSS_1", ACTIVE_CARS_1);
ACTIVE_CARS_2 = PlayerPrefs.GetInt("ACTIVE_CARSSS_2", ACTIVE_CARS_2);
ACTIVE_CARS_3 = PlayerPrefs.GetInt("ACTIVE_CARSSS_3", ACTIVE_CARS_3);
ACTIVE_CARS_4 = PlayerPrefs.GetInt("ACTIVE_CARSSS_4", ACTIVE_CARS_4);
ACTIVE_CARS_5 = PlayerPrefs.GetInt("ACTIVE_CARSSS_5", ACTIVE_CARS_5);

// new_game is read here and zeroed by the S key. The writes that follow store the flags just
// loaded back unchanged, so any of those keys that were missing now exist with their default
// values.
new_game = PlayerPrefs.GetInt("new_game_moneys", new_game);
		/////КУПЛЕННЫЕ МАШИНЫ///////
	
			PlayerPrefs.SetInt("open_buy_car1", open_buy_car);
		

		
			PlayerPrefs.SetInt("open_buy_car2", open_buy_car2);
		

		
			PlayerPrefs.SetInt("open_buy_car3", open_buy_car3);
		

		
			PlayerPrefs.SetInt("open_buy_car4", open_buy_car4);
		
		/////АКТИВНЫЕ МАШИНЫ///////
		
			PlayerPrefs.SetInt("ACTIVE_CARSSS_1", ACTIVE_CARS_1);
		

		
			PlayerPrefs.SetInt("ACTIVE_CARSSS_2", ACTIVE_CARS_2);
		

		
			PlayerPrefs.SetInt("ACTIVE_CARSSS_3", ACTIVE_CARS_3);
		

		
			PlayerPrefs.SetInt("ACTIVE_CARSSS_4", ACTIVE_CARS_4);
		

		
			PlayerPrefs.SetInt("ACTIVE_CARSSS_5", ACTIVE_CARS_5);
		
	}
	
	// Update is called once per frame
	void Update () {
// Logs the index and the first purchase flag on every frame.
Debug.Log("Select_cars_enter"+Select_Car);
		Debug.Log("open_buy_car"+open_buy_car);
	// A click is handled by four separate blocks, each casting its own ray. A collider matches at
	// most one of the buttons, so only one action runs per click.
	if (Input.GetMouseButtonUp(0))
		{
				var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast(ray, out hit))
				{
			// Stepping left from 0 gives -1 and stepping right from 4 gives 5; the wrap near the
			// end of Update brings both back into range.
			if (hit.collider.gameObject == Select_but_car[0])
					{
			Select_Car--;
					}
				}

		}
	if (Input.GetMouseButtonUp(0))
		{
				var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast(ray, out hit))
				{
			if (hit.collider.gameObject == Select_but_car[1])
					{
			Select_Car++;
					}
				}

		}
	if (Input.GetMouseButtonUp(0))
		{
						var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
						if (Physics.Raycast(ray, out hit))
						{
			if (hit.collider.gameObject == buy_car)
						{
			// Prices for cars 1 to 4 are 3000, 5000, 6000 and 8000, and money must be strictly
			// greater, so with exactly 3000 car 1 cannot be bought. Only the block for the current
			// index can match, so one click buys at most one car. The money and the flag are saved
			// at once.
			if (open_buy_car<=0 && Select_Car == 1 & Money>3000)
						{
			Money-=3000;
			open_buy_car+=1;
			PlayerPrefs.SetInt("money_game", Money);
			PlayerPrefs.SetInt("open_buy_car1", open_buy_car);
						}
			if (open_buy_car2<=0 && Select_Car==2 & Money>5000)
						{
			Money-=5000;
			open_buy_car2+=1;
			PlayerPrefs.SetInt("money_game", Money);
			PlayerPrefs.SetInt("open_buy_car2", open_buy_car2);
						}
						if (open_buy_car3<=0 && Select_Car==3 & Money>6000)
						{
							Money-=6000;
			open_buy_car3+=1;
			PlayerPrefs.SetInt("money_game", Money);
			PlayerPrefs.SetInt("open_buy_car3", open_buy_car3);
						}
						if (open_buy_car4<=0 && Select_Car==4 & Money>8000)
						{
							Money-=8000;
			open_buy_car4+=1;
			PlayerPrefs.SetInt("money_game", Money);
			PlayerPrefs.SetInt("open_buy_car4", open_buy_car4);
						}
						}
					}

		}

	if (Input.GetMouseButtonUp(0))
		{
					var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
					if (Physics.Raycast(ray, out hit))
					{
			if (hit.collider.gameObject == Active_car)
					{
			// Car 0 can always be activated; cars 1 to 4 only once their purchase flag is 1.
			// Activation saves the index under Select_cars_enter, which Start reads back, so the
			// garage reopens on the car in use; browsing alone is not saved.
			if (Select_Car==0)
					{
						ACTIVE_CARS_1 = 1;
						ACTIVE_CARS_2 = 0;
						ACTIVE_CARS_3 = 0;
						ACTIVE_CARS_4 = 0;
						ACTIVE_CARS_5 = 0;
			PlayerPrefs.SetInt("Select_cars_enter", Select_Car);
						PlayerPrefs.SetInt("ACTIVE_CARSSS_1", ACTIVE_CARS_1);
						
						PlayerPrefs.SetInt("ACTIVE_CARSSS_2", ACTIVE_CARS_2);
						
						PlayerPrefs.SetInt("ACTIVE_CARSSS_3", ACTIVE_CARS_3);
						
						PlayerPrefs.SetInt("ACTIVE_CARSSS_4", ACTIVE_CARS_4);
						
						PlayerPrefs.SetInt("ACTIVE_CARSSS_5", ACTIVE_CARS_5);
					}
			if (Select_Car==1 & open_buy_car==1)
					{
			ACTIVE_CARS_1 = 0;
						ACTIVE_CARS_2 = 1;
						ACTIVE_CARS_3 = 0;
						ACTIVE_CARS_4 = 0;
						ACTIVE_CARS_5 = 0;
			PlayerPrefs.SetInt("Select_cars_enter", Select_Car);	
						PlayerPrefs.SetInt("ACTIVE_CARSSS_1", ACTIVE_CARS_1);
						
						PlayerPrefs.SetInt("ACTIVE_CARSSS_2", ACTIVE_CARS_2);
						
						PlayerPrefs.SetInt("ACTIVE_CARSSS_3", ACTIVE_CARS_3);
						
						PlayerPrefs.SetInt("ACTIVE_CARSSS_4", ACTIVE_CARS_4);
						
						PlayerPrefs.SetInt("ACTIVE_CARSSS_5", ACTIVE_CARS_5);
					}
			if (Select_Car==2 & open_buy_car2==1)
					{
			ACTIVE_CARS_1 = 0;
						ACTIVE_CARS_2 = 0;
						ACTIVE_CARS_3 = 1;
						ACTIVE_CARS_4 = 0;
						ACTIVE_CARS_5 = 0;
			PlayerPrefs.SetInt("Select_cars_enter", Select_Car);
						PlayerPrefs.SetInt("ACTIVE_CARSSS_1", ACTIVE_CARS_1);
						
						PlayerPrefs.SetInt("ACTIVE_CARSSS_2", ACTIVE_CARS_2);
						
						PlayerPrefs.SetInt("ACTIVE_CARSSS_3", ACTIVE_CARS_3);
						
						PlayerPrefs.SetInt("ACTIVE_CARSSS_4", ACTIVE_CARS_4);
						
						PlayerPrefs.SetInt("ACTIVE_CARSSS_5", ACTIVE_CARS_5);
					}
			if (Select_Car==3 & open_buy_car3==1)
					{
			ACTIVE_CARS_1 = 0;
						ACTIVE_CARS_2 = 0;
						ACTIVE_CARS_3 = 0;
						ACTIVE_CARS_4 = 1;
						ACTIVE_CARS_5 = 0;
			PlayerPrefs.SetInt("Select_cars_enter", Select_Car);	
						PlayerPrefs.SetInt("ACTIVE_CARSSS_1", ACTIVE_CARS_1);
						
						PlayerPrefs.SetInt("ACTIVE_CARSSS_2", ACTIVE_CARS_2);
						
						PlayerPrefs.SetInt("ACTIVE_CARSSS_3", ACTIVE_CARS_3);
						
						PlayerPrefs.SetInt("ACTIVE_CARSSS_4", ACTIVE_CARS_4);
						
						PlayerPrefs.SetInt("ACTIVE_CARSSS_5", ACTIVE_CARS_5);
					}
			if (Select_Car==4 & open_buy_car4==1)
					{
			ACTIVE_CARS_1 = 0;
						ACTIVE_CARS_2 = 0;
						ACTIVE_CARS_3 = 0;
						ACTIVE_CARS_4 = 0;
						ACTIVE_CARS_5 = 1;
			PlayerPrefs.SetInt("Select_cars_enter", Select_Car);
						PlayerPrefs.SetInt("ACTIVE_CARSSS_1", ACTIVE_CARS_1);
						
						PlayerPrefs.SetInt("ACTIVE_CARSSS_2", ACTIVE_CARS_2);
						
						PlayerPrefs.SetInt("ACTIVE_CARSSS_3", ACTIVE_CARS_3);
						
						PlayerPrefs.SetInt("ACTIVE_CARSSS_4", ACTIVE_CARS_4);
						
						PlayerPrefs.SetInt("ACTIVE_CARSSS_5", ACTIVE_CARS_5);
					}
      
					}
						}

		}
		///ВЫБОР МАШИНЫ//////////
		if (ACTIVE_CARS_1==1 & Select_Car == 0)
		{
		// For the current index: an unbought car shows the buy object and its price tag; a bought
		// car that is in use shows select_car_m; a bought car that is not in use shows the
		// Active_car button. Car 0 is treated as always bought.
		buy_car.SetActive(false);
		select_car_m.SetActive(true);
		Active_car.SetActive(false);
		Price_car[0].SetActive(false);
		Price_car[1].SetActive(false);
		Price_car[2].SetActive(false);
		Price_car[3].SetActive(false);
		}
		if (ACTIVE_CARS_1==0 & Select_Car == 0)
		{
		buy_car.SetActive(false);
		select_car_m.SetActive(false);
		Active_car.SetActive(true);
		Price_car[0].SetActive(false);
		Price_car[1].SetActive(false);
		Price_car[2].SetActive(false);
		Price_car[3].SetActive(false);
		}
		if (open_buy_car==0 & Select_Car == 1)
		{
		buy_car.SetActive(true); 
		// Price tags are indexed one below the car, so car 1 shows Price_car[0].
		Price_car[0].SetActive(true);
		Price_car[1].SetActive(false);
		Price_car[2].SetActive(false);
		Price_car[3].SetActive(false);
		select_car_m.SetActive(false);
		Active_car.SetActive(false);
		}
		// These branches run only when the flag equals 1, the value a purchase sets when it adds 1
		// to 0.
		if (open_buy_car ==1)
		{
		if (ACTIVE_CARS_2==1 & Select_Car == 1)
		{
		buy_car.SetActive(false);
		Price_car[0].SetActive(false);
		Price_car[1].SetActive(false);
		Price_car[2].SetActive(false);
		Price_car[3].SetActive(false);
		select_car_m.SetActive(true); 
		Active_car.SetActive(false);
		}
		if (ACTIVE_CARS_2==0 & Select_Car == 1)
		{
		buy_car.SetActive(false);
		Price_car[0].SetActive(false);
		Price_car[1].SetActive(false);
		Price_car[2].SetActive(false);
		Price_car[3].SetActive(false);
		select_car_m.SetActive(false);
		Active_car.SetActive(true);
		}

		}
		if (open_buy_car2==0 & Select_Car == 2)
		{
		buy_car.SetActive(true); 
		Price_car[0].SetActive(false);
		Price_car[1].SetActive(true);
		Price_car[2].SetActive(false);
		Price_car[3].SetActive(false);
		select_car_m.SetActive(false);
		Active_car.SetActive(false);
		}
		if (open_buy_car2 ==1)
		{
		if (ACTIVE_CARS_3==1 & Select_Car == 2)
		{
		buy_car.SetActive(false);
		Price_car[0].SetActive(false);
		Price_car[1].SetActive(false);
		Price_car[2].SetActive(false);
		Price_car[3].SetActive(false);
		select_car_m.SetActive(true); 
		Active_car.SetActive(false);
		}
		if (ACTIVE_CARS_3==0 & Select_Car == 2)
		{
		buy_car.SetActive(false);
		Price_car[0].SetActive(false);
		Price_car[1].SetActive(false);
		Price_car[2].SetActive(false);
		Price_car[3].SetActive(false);
		select_car_m.SetActive(false);
		Active_car.SetActive(true);
		}

		}
        if (open_buy_car3==1)
		{
		if (ACTIVE_CARS_4==1 & Select_Car == 3)
		{
		buy_car.SetActive(false);
		Price_car[0].SetActive(false);
		Price_car[1].SetActive(false);
		Price_car[2].SetActive(false);
		Price_car[3].SetActive(false);
		select_car_m.SetActive(true); 
		Active_car.SetActive(false);
		}
		if (ACTIVE_CARS_4==0 & Select_Car == 3)
		{
		buy_car.SetActive(false);
		Price_car[0].SetActive(false);
		Price_car[1].SetActive(false);
		Price_car[2].SetActive(false);
		Price_car[3].SetActive(false);
		select_car_m.SetActive(false);
		Active_car.SetActive(true);
		}

		}
		if (open_buy_car3==0 & Select_Car == 3)
		{
		buy_car.SetActive(true); 
		Price_car[0].SetActive(false);
		Price_car[1].SetActive(false);
		Price_car[2].SetActive(true);
		Price_car[3].SetActive(false);
		select_car_m.SetActive(false);
		Active_car.SetActive(false);
		}
		if (open_buy_car4==1)
		{
		if (ACTIVE_CARS_5==1 & Select_Car == 4)
		{
		buy_car.SetActive(false);
		Price_car[0].SetActive(false);
		Price_car[1].SetActive(false);
		Price_car[2].SetActive(false);
		Price_car[3].SetActive(false);
		select_car_m.SetActive(true); 
		Active_car.SetActive(false);
		}
		if (ACTIVE_CARS_5==0 & Select_Car == 4)
		{
		buy_car.SetActive(false);
		Price_car[0].SetActive(false);
		Price_car[1].SetActive(false);
		Price_car[2].SetActive(false);
		Price_car[3].SetActive(false);
		select_car_m.SetActive(false);
		Active_car.SetActive(true);
		}

		}
		if (open_buy_car4==0 & Select_Car == 4)
		{
		buy_car.SetActive(true); 
		Price_car[0].SetActive(false);
		Price_car[1].SetActive(false);
		Price_car[2].SetActive(false);
		Price_car[3].SetActive(true);
		select_car_m.SetActive(false);
		Active_car.SetActive(false);
		}
// GetMouseButton is true while the button is held, so pressing on back_menu loads the Menu scene
// on the first held frame, without waiting for release.
if (Input.GetMouseButton(0))
		{
						var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
						if (Physics.Raycast(ray, out hit))
						{
			if (hit.collider.gameObject == back_menu)
						{
						

			Application.LoadLevel("Menu");
						}
						}

		}
		// Only the model for the current index is shown. Cars needs at least five entries,
		// Price_car four and Select_but_car two, or the indexing here throws.
		if (Select_Car==0 )
		{
		Cars[0].SetActive(true);
		Cars[1].SetActive(false);
		Cars[2].SetActive(false);
		Cars[3].SetActive(false);
		Cars[4].SetActive(false);
		}
		if (Select_Car==1 )
		{
		Cars[0].SetActive(false);
		Cars[1].SetActive(true);
		Cars[2].SetActive(false);
		Cars[3].SetActive(false);
		Cars[4].SetActive(false);
		}
		if (Select_Car==2 )
		{
		Cars[0].SetActive(false);
		Cars[1].SetActive(false);
		Cars[2].SetActive(true);
		Cars[3].SetActive(false);
		Cars[4].SetActive(false);
		}
		if (Select_Car==3 | Select_Car==4)
		{
		Cars[0].SetActive(false);
		Cars[1].SetActive(false);
		Cars[2].SetActive(false);
		// Indices 3 and 4 share one branch; these two calls turn on whichever of the pair matches
		// the index.
		Cars[3].SetActive(Select_Car==3);
		Cars[4].SetActive(Select_Car==4);
		}
		// The browse index wraps around: stepping past 4 goes to 0, and stepping below 0 goes to
		// 4.
		if (Select_Car>=5)
		{
			Select_Car=0;
		}
		if (Select_Car<=-1)
		{
		Select_Car=4;
		}
		// The S key wipes all saved progress: purchases cleared, car 0 selected and set in use,
		// money and new_game set to 0. The assignments inside the SetInt calls update each field
		// and save the same value.
		if (Input.GetKeyUp(KeyCode.S))
		{
		PlayerPrefs.SetInt("open_buy_car1", open_buy_car = 0);
		PlayerPrefs.SetInt("open_buy_car2", open_buy_car2 = 0);
		PlayerPrefs.SetInt("open_buy_car3", open_buy_car3 = 0);
		PlayerPrefs.SetInt("open_buy_car4", open_buy_car4 = 0);
		PlayerPrefs.SetInt("Select_cars_enter", 0);
		Select_Car = 0;
		PlayerPrefs.SetInt("Select_cars_enter", Select_Car);
		ACTIVE_CARS_1 = 1;
		ACTIVE_CARS_2 = 0;
		ACTIVE_CARS_3 = 0;
		ACTIVE_CARS_4 = 0;
		ACTIVE_CARS_5 = 0;
		PlayerPrefs.SetInt("ACTIVE_CARSSS_1", ACTIVE_CARS_1);
		PlayerPrefs.SetInt("ACTIVE_CARSSS_2", ACTIVE_CARS_2);
		PlayerPrefs.SetInt("ACTIVE_CARSSS_3", ACTIVE_CARS_3);
		PlayerPrefs.SetInt("ACTIVE_CARSSS_4", ACTIVE_CARS_4);
		PlayerPrefs.SetInt("ACTIVE_CARSSS_5", ACTIVE_CARS_5);

		PlayerPrefs.SetInt("money_game", Money = 0);
		PlayerPrefs.SetInt("new_game_moneys", new_game = 0);
		}
	

}


void OnGUI()
        {

            // Concatenating with an empty string turns the integer into text. OnGUI can run more
            // than once per frame.
            MONEY_GUI_TEXT.text = string.Empty + Money;
        }

}
