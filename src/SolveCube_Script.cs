/*
 * Drives a 3x3x3 twisty cube in Unity. It animates layer turns, takes keyboard and mouse-drag
 * input, runs a random shuffle, replays the move history backwards, and runs a scripted solver one
 * step at a time. Every recorded turn goes through a rotate* method, which appends a one-character
 * code to actions, calls an *assign method that reassigns the slot fields and fills cubesToMove
 * with the turning slice, and sets a 90-degree counter. Update advances each counter 5 degrees per
 * frame. Once every counter is back to zero, it clears isMoving and snaps the pieces to their slot
 * positions. The shuffle, undo and solver paths start a move only while isMoving is false, so
 * turns never overlap.
 */
using UnityEngine;

public class SolveCube_Script : MonoBehaviour {
	
	// Sphere variables (Pieces composing the cube)
	public GameObject cube11;
	public GameObject cube12;
	public GameObject cube13;
	public GameObject cube14;
	public GameObject cube15;
	public GameObject cube16;
	public GameObject cube17;
	public GameObject cube18;
	public GameObject cube19;
	
	public GameObject cube21;
	public GameObject cube22;
	public GameObject cube23;
	public GameObject cube24;
	public GameObject cube25;
	public GameObject cube26;
	public GameObject cube27;
	public GameObject cube28;
	public GameObject cube29;
	
	public GameObject cube31;
	public GameObject cube32;
	public GameObject cube33;
	public GameObject cube34;
	public GameObject cube35;
	public GameObject cube36;
	public GameObject cube37;
	public GameObject cube38;
	public GameObject cube39;
	
	// Sticker spheres used to read the colors of the cube
	public GameObject SP11U;
	/// <summary>
	/// getColor picks its ray direction from the letters in the sphere's name. A U name casts down,
	/// L casts right, R casts left, and any other name, such as this B one, casts back.
	/// </summary>
	public GameObject SP12B;
	public GameObject SP12U;
	public GameObject SP13U;
	public GameObject SP14U;
	public GameObject SP16U;
	public GameObject SP17U;
	public GameObject SP18U;
	public GameObject SP19U;
	public GameObject SP17L;
	public GameObject SP27L;
	public GameObject SP37L;
	public GameObject SP19R;
	public GameObject SP29R;
	public GameObject SP39R;
	
	/// <summary>
	/// World position of each slot, captured once in Start. fixPositions writes these back after
	/// every turn, so each pos field belongs to a slot, not to a piece.
	/// </summary>
	private Vector3 pos11;
	private Vector3 pos12;
	private Vector3 pos13;
	private Vector3 pos14;
	private Vector3 pos15;
	private Vector3 pos16;
	private Vector3 pos17;
	private Vector3 pos18;
	private Vector3 pos19;
	
	private Vector3 pos21;
	private Vector3 pos22;
	private Vector3 pos23;
	private Vector3 pos24;
	private Vector3 pos25;
	private Vector3 pos26;
	private Vector3 pos27;
	private Vector3 pos28;
	private Vector3 pos29;
	
	private Vector3 pos31;
	private Vector3 pos32;
	private Vector3 pos33;
	private Vector3 pos34;
	private Vector3 pos35;
	private Vector3 pos36;
	private Vector3 pos37;
	private Vector3 pos38;
	private Vector3 pos39;
	
	/// <summary>
	/// Degrees still to turn the whole cube about world up (Y) and world right (X). Update moves
	/// each one 5 degrees toward zero per frame.
	/// </summary>
	private static int rotHelperY = 0;
	private static int rotHelperX = 0;
	/// <summary>
	/// Degrees still to turn the current slice in cubesToMove. moveLeft is for horizontal layers,
	/// moveForward for the left, center and right slices, and moveFace for the 7-8-9 or 1-2-3
	/// slice. A value of 90 takes 18 frames at 5 degrees each.
	/// </summary>
	private static int moveLeft = 0;
	private static int moveForward = 0;
	private static int moveFace = 0;
	/// <summary>
	/// Set by every move starter and cleared only in Update, once all five counters are zero. The
	/// shuffle, undo, solver, keyboard and mouse paths all wait on it.
	/// </summary>
	private static bool isMoving = false;
	
	/// <summary>
	/// Screen positions of the mouse press and release. The release handler compares them to choose
	/// the turn axis and direction.
	/// </summary>
	private static Vector3 startMousePos;
	private static Vector3 endMousePos;
	
	/// <summary>
	/// Name of the object under the cursor at press time, or empty if the ray hit nothing. It is
	/// compared with the names of the pieces in the 7-8-9 slots at release.
	/// </summary>
	private static string hitName = "";
	
	/// <summary>
	/// While true and no turn is running, Update starts one random turn per idle frame.
	/// </summary>
	private static bool isShuffling = false;
	/// <summary>
	/// Selects the undo branch of Update. Update sets it back to false whenever actions is empty.
	/// </summary>
	private static bool solve = false;
	/// <summary>
	/// Enables the scripted solver, Solve2. setSolve sets it, and Solve2 clears it once the last
	/// step has run.
	/// </summary>
	private static bool solve2 = false;
	/// <summary>
	/// History of the turns made, one character per turn. The undo branch reads it from the end.
	/// </summary>
	private static string actions;
	
	private GameObject [] spheres;
	/// <summary>
	/// Starts at -1 and goes up once per shuffle turn. The shuffle ends when it reaches 50, which
	/// happens after the 51st turn.
	/// </summary>
	private static int shuffleCount;
	/// <summary>
	/// Current state of the solver in Solve2, from 1 to 66. Any value above 66 ends the solve.
	/// </summary>
	private static int solutionStep;
	
	/// <summary>
	/// Records the slot positions and resets the shared state. The state fields are static and
	/// outlive any one instance, so they are reset here.
	/// </summary>
	void Start () {
		// This will help us to establish from where we make the pieces return to their original positions
		pos11 = cube11.transform.position;
		pos12 = cube12.transform.position;
		pos13 = cube13.transform.position;
		pos14 = cube14.transform.position;
		pos15 = cube15.transform.position;
		pos16 = cube16.transform.position;
		pos17 = cube17.transform.position;
		pos18 = cube18.transform.position;
		pos19 = cube19.transform.position;
		
		pos21 = cube21.transform.position;
		pos22 = cube22.transform.position;
		pos23 = cube23.transform.position;
		pos24 = cube24.transform.position;
		pos25 = cube25.transform.position;
		pos26 = cube26.transform.position;
		pos27 = cube27.transform.position;
		pos28 = cube28.transform.position;
		pos29 = cube29.transform.position;
		
		pos31 = cube31.transform.position;
		pos32 = cube32.transform.position;
		pos33 = cube33.transform.position;
		pos34 = cube34.transform.position;
		pos35 = cube35.transform.position;
		pos36 = cube36.transform.position;
		pos37 = cube37.transform.position;
		pos38 = cube38.transform.position;
		pos39 = cube39.transform.position;
		
		// Reset the state of the cube
		rotHelperY = 0;
		rotHelperX = 0;
		moveLeft = 0;
		moveForward = 0;
		moveFace = 0;
		isMoving = false;
		// Gives Update's slice counters a nine-element array before any assign method has run.
		cubesToMove = new GameObject[9];
		isShuffling = false;
		shuffleCount = -1;
		solve = false;
		actions = "";
	}
	
	// Method used to set solve
	public static void setSolve(bool value) {
		// Restarts the solver at step 1 whenever it is switched. Being static, this acts on every
		// instance of the component at once.
		solve2 = value;
		solutionStep = 1;
	}
	
	// Update is called once per frame
	void Update () {

		// An empty history leaves nothing to undo, so the undo branch is switched off here, before
		// the branches below are chosen.
		if (actions.Equals(""))
			solve = false;

		// *First Update Check*: Tells us if the cubes have stopped moving
		if (rotHelperX == 0 && rotHelperY == 0 && moveLeft == 0 && moveForward == 0 && moveFace == 0) {
			// Until the counters reach zero, the solver, shuffle and undo paths wait. Snapping
			// here removes any drift left by the eighteen 5-degree steps of the turn that just
			// ended.
			isMoving = false;
			fixPositions();
		}
			
		// *Second Update Call*: Solve or Shuffle
		if (solve2) {
			// Method to Solve
			Solve2();
		}
		else if (isShuffling) {
			// Only one random turn per finished animation, so shuffle turns play one after
			// another.
			if (!isMoving) {
				shuffleCount++;

				// Get a random move (13 possile moves)
				int randomMove = Random.Range (1, 14);
				
				// Each call goes through a rotate* method, so every shuffle turn is also logged to
				// actions and can be replayed backwards by the undo branch.
				switch (randomMove) {
					case 1:
						// Rotate the top layer (Looking at it from above) CW
						rotateTopCW();
					break;
					
					case 2:
						// Rotate the top layer (Looking at it from above) CCW
						rotateTopCCW();
					break;
					
					case 3:
						// Rotate the middle layer (Looking at it from above) CW
						rotateMiddleCW();
					break;
					
					case 4:
						// Rotate the middle layer (Looking at it from above) CCW
						rotateMiddleCCW();
					break;
					
					case 5:
						// Rotate the bottom layer (Looking at it from above) CW
						rotateBottomCW();
					break;
				
					case 6:
						// Rotate the left face (from the left) CW
						rotateLeftCW();
					break;
					
					case 7:
						// Rotate the left face (from the left) CCW
						rotateLeftCCW();
					break;
				
					case 8:
						// Rotate the bottom layer (Looking at it from above) CCW
						rotateBottomCCW();
					break;
					
					case 9:
						// Rotate the middle face (from the left) CW
						rotateCenterCW();
					break;
				
					case 10:
						// Rotate the middle face (from the left) CCW
						rotateCenterCCW();
					break;
					
					case 11:
						// Rotate the right face (from the left) CW
						rotateRightCW();
					break;
					
					case 12:
						// Rotate the right face (from the left) CCW
						rotateRightCCW();
					break;
					
					case 13:
						// Rotate the back face (from the left) CW
						rotateFaceCW();
					break;
				
					case 14:
						// Rotate the back face (from the left) CCW
						rotateFaceCCW();
					break;
				}
            } 
			
			// Check if we hit the maximum shuffle amount (Override)
			if (shuffleCount == 50) {
				// This check runs every frame, including while the 51st turn is still animating,
				// and resets the counter for the next shuffle.
				shuffleCount = -1;
				isShuffling = false;
			}
		}
		else if (!solve) {
			// Keyboard whole-cube turns and the mouse drags below are ignored mid-animation.
			if (!isMoving) {
				// Check for any control inputs
				getRotationInput();
		
		
		    // Check the mouse button being pressed
			if (Input.GetMouseButtonDown(0)) {
				// A layer mask of 1 limits the ray to colliders on Unity's Default layer (layer
				// 0).
				RaycastHit hitPos = new RaycastHit();
				bool hitPosBool = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hitPos, Mathf.Infinity, 1);
			
				// Check for hit on an object
		        if(hitPosBool) {
					// The press position is stored only when the ray hits something. After a miss,
					// startMousePos keeps the position from an earlier press.
					startMousePos = Input.mousePosition;
		            hitName = hitPos.transform.gameObject.name;
				}
		        else {
					hitName = "";
		        }
			}
			
			// Check for button release
			if (Input.GetMouseButtonUp(0)) {
				// Release is read even if the press missed. hitName is then empty and matches no
				// branch below, so no turn starts.
				endMousePos = Input.mousePosition;
				
				// Get Coordinates
				float startX = startMousePos.x;
				float startY = startMousePos.y;
				float endX = endMousePos.x;
				float endY = endMousePos.y;
				
				// Check if the mouse came more from a X-axis or a Y-Axis
				char axis;
				// A mostly horizontal drag turns about the vertical axis ('y'), and a mostly
				// vertical drag about the horizontal axis ('x'). For example, start (100,100) and
				// end (160,120) give 60 > 20, so axis is 'y'.
				if (Mathf.Abs (endX - startX) > Mathf.Abs (endY - startY))
					axis = 'y';
				else
					axis = 'x';
					
	            // 1: (Y-CW); -1: (Y-CCW)
	            int yorn;

	            // Assign the Y or N
	            if (axis == 'y') {
	                // yorn is 1 for a rightward drag on the 'y' axis or an upward drag on the 'x'
	                // axis. The drag above (endX 160 > startX 100) gives 1.
	                if (endX > startX) {
	                    yorn = 1;
					}
	                else {
	                    yorn = -1;
					}
				}
	            else {
	                if (endY > startY) {
	                    yorn = 1;
					}
	                else {
	                    yorn = -1;
					}
				}
						
				// The branch order matters for corner pieces. The piece in slot 17 is in both the
				// left column and the top row, so a vertical drag on it turns the left slice and a
				// horizontal drag turns the top layer.
				if (hitName.Equals("Plane") && axis == 'y') {
	                if (yorn == 1)
	                {
						rotateFaceCW();
					}
	                else
	                {
	                    rotateFaceCCW();
					}
				}
				// If the left face is clicked upon
				else if ((hitName.Equals(cube17.transform.name) ||
					hitName.Equals(cube27.transform.name) ||
					hitName.Equals(cube37.transform.name)) && axis == 'x') {
	                // The left column here is slots 17, 27 and 37. An upward drag (yorn 1) turns
	                // the left slice CCW.
	                if (yorn == 1) {
	                    rotateLeftCCW();
					}
	                else {
	                    rotateLeftCW();
					}
				}
				// If the center face is clicked upon
				else if ((hitName.Equals(cube18.transform.name) ||
					hitName.Equals(cube28.transform.name) ||
					hitName.Equals(cube38.transform.name)) && axis == 'x') {
	                if (yorn == 1)
	                {
						rotateCenterCCW();
					}
	                else
	                {
	                    rotateCenterCW();
					}
				}
				// If the right face is clicked upon
				else if ((hitName.Equals(cube19.transform.name) ||
					hitName.Equals(cube29.transform.name) ||
					hitName.Equals(cube39.transform.name)) && axis == 'x') {
	                if (yorn == 1)
	                {
						rotateRightCCW();
					}
	                else
	                {
	                    rotateRightCW();
					}
				}
				// If the top row is clicked upon
				else if ((hitName.Equals(cube17.transform.name) ||
					hitName.Equals(cube18.transform.name) ||
					hitName.Equals(cube19.transform.name)) && axis == 'y') {
	                // Slots 17, 18 and 19 are the top row of the 7-8-9 face. A rightward drag
	                // (yorn 1) turns the top layer CCW.
	                if (yorn == 1)
	                {
						rotateTopCCW();
					}
	                else
	                {
	                    rotateTopCW();
					}
				}
				// If the middle row is clicked upon
				else if ((hitName.Equals(cube27.transform.name) ||
					hitName.Equals(cube28.transform.name) ||
					hitName.Equals(cube29.transform.name)) && axis == 'y') {
	                if (yorn == 1)
	                {
						rotateMiddleCCW();
					}
	                else
	                {
	                    rotateMiddleCW();
					}
				}
				// If the bottom row is clicked upon
				else if ((hitName.Equals(cube37.transform.name) ||
					hitName.Equals(cube38.transform.name) ||
					hitName.Equals(cube39.transform.name)) && axis == 'y') {
	                if (yorn == 1)
	                {
						rotateBottomCCW();
					}
	                else
	                {
	                    rotateBottomCW();
					}
				}
				// A release is handled once; the next one needs a press of its own.
				hitName = "";
			}
			}
			
		} // End (!solve)
		// Used to de-shuffle a shuffled cube (Backtracking from last to first move)
		else {
			// Look if we just move from moving cubes
			if (!isMoving && actions.Length > 0) {
				// Get the last movement we did (Backtracking)
				char lastAction = actions[actions.Length - 1];
	            
				// Figure out what to do with the cubes
				switch (lastAction) {
					// Each case calls the inverse turn, and that call appends its own code. For
					// example, history "…5" becomes "…56" after rotateTopCCW, so cutting two
					// characters removes both the undone turn and its inverse.
					case '5':
						rotateTopCCW();
					break;
				
					case '6':
						rotateTopCW();
					break;
				
					case '7':
						rotateMiddleCCW();
					break;
				
					case '8':
						rotateMiddleCW();
					break;
				
					case '9':
						rotateBottomCCW();
					break;
					
					case '0':
						rotateBottomCW();
					break;
					
					case 'a':
						rotateLeftCCW();
					break;
				
					case 'A':
						rotateLeftCW();
					break;
				
					case 'b':
						rotateCenterCCW();
					break;
				
					case 'B':
						rotateCenterCW();
					break;
				
					case 'c':
						rotateRightCCW();
					break;
					
					case 'C':
						rotateRightCW();
					break;
					
					case 'd':
						rotateFaceCCW();
					break;
					
					case 'D':
						rotateFaceCW();
					break;
				}
				
				// Remove the last action (We backtracked one step)
				actions = actions.Substring(0, actions.Length - 2);
			}
		}
		
		// Used to determine how much to rotate the cube in the x,y,z conmbination axis (Smoothen the controls)
		if (rotHelperY < 0) {
	  		// A positive rotHelperY turns the cube -5 degrees about world up each frame. For
	  		// example, 90 reaches 0 after 18 frames, a quarter turn in all.
	  		transform.Rotate(Vector3.up, 5, Space.World);
			rotHelperY += 5;
		}
		else if (rotHelperY > 0) {
			transform.Rotate(Vector3.up, -5, Space.World);
			rotHelperY -= 5;
		}
		
		// Same stepping as above, about world right. The two axes can advance in the same frame.
		if (rotHelperX > 0) {
			transform.Rotate(Vector3.right, 5, Space.World);
			rotHelperX -= 5;
		}
		else if (rotHelperX < 0) {
			transform.Rotate(Vector3.right, -5, Space.World);
			rotHelperX += 5;
		}
		
		// Used to determine how much to spin the cube in a certain axis to solve the cube
		if (moveLeft > 0) {
			// A positive moveLeft spins the slice +5 degrees about up each frame, and a negative
			// one -5 degrees. Each call also moves moveLeft 5 toward zero.
			yaxisCW();
		}
		else if (moveLeft < 0) {
			yaxisCCW();
		}
		
		// The signs are crossed here. A positive moveForward calls xAxisCCW and a negative one
		// calls xAxisCW, and each call brings moveForward 5 toward zero.
		if (moveForward > 0) {
			xAxisCCW();
		}
		else if (moveForward < 0) {
			xAxisCW();
		}
		
		// A positive moveFace calls zAxisCCW (-5 degrees about forward), and a negative one calls
		// zAxisCW.
		if (moveFace > 0) {
			zAxisCCW();
		}
		else if (moveFace < 0) {
			zAxisCW();
		}
	}
	
	// Methods used to start the rotation of a row or a face (and remember it for backtracking)
	void rotateTopCW() {
		// Turn codes: 5/6 top, 7/8 middle, 9/0 bottom, a/A left, b/B center, c/C right, d/D the
		// 7-8-9 slice, each written CW then CCW. The undo branch maps each code to its inverse.
		// The assign call must come first, because it fills cubesToMove, which the counter set
		// last will animate.
		actions += "5";
		isMoving = true;
		topCWassign();
		moveLeft = 90;
	}
	
	void rotateTopCCW() {
		actions += "6";
		isMoving = true;
		topCCWassign();
		moveLeft = -90;
	}
	
	void rotateMiddleCW() {
		actions += "7";
		isMoving = true;
		middleCWassign();
		moveLeft = 90;
	}
	
	void rotateMiddleCCW() {
		actions += "8";
		isMoving = true;
		middleCCWassign();
		moveLeft = -90;
	}
	
	void rotateBottomCW() {
		actions += "9";
		isMoving = true;
		bottomCWassign();
		moveLeft = 90;
	}
	
	void rotateBottomCCW() {
		actions += "0";
		isMoving = true;
		bottomCCWassign();
		moveLeft = -90;
	}
	
	void rotateLeftCW() {
		actions += "a";
		isMoving = true;
		leftCWassign();
		moveForward = 90;
	}
	
	void rotateLeftCCW() {
		actions += "A";
		isMoving = true;
		leftCCWassign();
		moveForward = -90;
	}
	
	void rotateCenterCW() {
		actions += "b";
		isMoving = true;
		centerCWassign();
		moveForward = 90;
	}
	
	void rotateCenterCCW() {
		actions += "B";
		isMoving = true;
		centerCCWassign();
		moveForward = -90;
	}
	
	void rotateRightCW() {
		actions += "c";
		isMoving = true;
		rightCWassign();
		moveForward = 90;
	}
	
	void rotateRightCCW() {
		actions += "C";
		isMoving = true;
		rightCCWassign();
		moveForward = -90;
	}
	
	void rotateFaceCW() {
		actions += "d";
		isMoving = true;
		faceCWassign();
		moveFace = 90;
	}
	
	void rotateFaceCCW() {
		actions += "D";
		isMoving = true;
		faceCCWassign();
		moveFace = -90;
	}
	
	/// <summary>
	/// Turns the 1-2-3 slice. Unlike the other twelve turn methods, these two append nothing to
	/// actions, so the undo branch never replays them.
	/// </summary>
	void rotateBackCCW() {
		isMoving = true;
		backCCWassign();
		moveFace = -90;
	}
	
	void rotateBackCW() {
		isMoving = true;
		backCWassign();
		moveFace = 90;
	}
	
	/// <summary>
	/// Index into the scripted move list of the current helper (rotateTopPiece, crossAux,
	/// crossAux2, fourCornerMatchup, finalAux, moveSide/MoveSideLR, moveCornerUp), or -1 when no
	/// list is running. Each helper call plays the move at this index and then adds one. An index
	/// with no case resets it to -1, which ends the list.
	/// </summary>
	private static int action2RotateCount = -1;

	/// <summary>
	/// A solver state machine that runs once per frame from Update while solve2 is set. Because of
	/// the isMoving guard, each step starts at most one turn, then returns and waits for it to
	/// finish. A step either advances solutionStep or stays put and tries again on the next idle
	/// frame. Steps 1 to 42 orient the cube, build the red layer (four edges, then four corners),
	/// and flip the cube. Steps 43 to 58 place the middle-layer edges, 59 to 62 handle the orange
	/// layer's cross and corners, and 63 to 66 twist the last corners.
	/// </summary>
	void Solve2(){
		if(!isMoving){
			if(solutionStep < 43){
				if(solutionStep == 1){
					//choose what face to put on top depending on color
					if(!cube15.transform.name.Equals("R")){
						// Red is not on top. If orange is on top instead, the cube is tipped a
						// quarter turn to bring another center up. The test on OY in slots 12 or
						// 18 picks a Y turn over an X turn.
						if(cube15.transform.name.Equals("O")){
							if(cube12.transform.name.Equals("OY")||cube18.transform.name.Equals("OY")){
								isMoving = true;
								// A whole-cube quarter turn about the vertical axis. The three CCW
								// assign calls keep every slot field true to the new view.
								// moveLeft stays 0, so the pieces are not animated on their own,
								// and cubesToMove is left holding only the bottom layer.
								rotHelperY = 90;
								//adjust the middle row to return the rotation of the cube
								topCCWassign();
								middleCCWassign();
								bottomCCWassign();
							}else{
								isMoving = true;
								rotHelperX = -90;
								//adjust the middle row to return the rotation of the cube
								leftCWassign();
								centerCWassign();
								rightCWassign();
							}
						}else if(cube22.transform.name.Equals("R")){
							isMoving = true;
							rotHelperX = -90;
							//adjust the middle row to return the rotation of the cube
							leftCWassign();
							centerCWassign();
							rightCWassign();
						}else if(cube28.transform.name.Equals("R")){
							isMoving = true;
							rotHelperX = 90;
							//adjust the middle row to return the rotation of the cube
							leftCCWassign();
							centerCCWassign();
							rightCCWassign();
						}else{
							isMoving = true;
							rotHelperY = -90;
							//adjust the middle row to return the rotation of the cube
							topCWassign();
							middleCWassign();
							bottomCWassign();
						}
					}else{
						// Red is on top, so the cube is now spun about the vertical axis until the
						// y component of the top center's rotation quaternion falls below 0.1.
						// This component is part of a quaternion, not an angle in degrees.
						if(Mathf.Abs(cube15.transform.rotation.y) >= 0.1f ){
							isMoving = true;
							rotHelperY = 90;
							//adjust the middle row to return the rotation of the cube
							topCCWassign();
							middleCCWassign();
							bottomCCWassign();
						}else{
							solutionStep++;
						}
					}
				}else if(solutionStep == 2){//skip 2 since we turned the cube
					// Step 1 does all its turns itself and moves straight to 3 when it is done, so
					// step 2 is only passed through.
					solutionStep++;
				}else if(solutionStep == 3){
					// Brings the RW edge into slot 18, one turn per idle frame. Each branch moves
					// the piece closer. For example, from slot 12 BackCCW takes it to 21,
					// MiddleCCW takes it to 27, and FaceCW takes it to 18, so the search repeats
					// until slot 18 holds it.
					if(!cube18.transform.name.Equals("RW")){
						if(cube12.transform.name.Equals("RW"))
							rotateBackCCW();
						else if(cube27.transform.name.Equals("RW"))
							rotateFaceCW();
						else if(cube21.transform.name.Equals("RW"))
							rotateMiddleCCW();
						else if(cube23.transform.name.Equals("RW"))
							rotateMiddleCW();
						else if(cube29.transform.name.Equals("RW"))
							rotateFaceCCW();
						else if(cube38.transform.name.Equals("RW"))
							rotateFaceCW();
						else if(cube34.transform.name.Equals("RW"))
							rotateBottomCCW();
						else if(cube36.transform.name.Equals("RW"))
							rotateBottomCW();
						else if(cube32.transform.name.Equals("RW"))
							rotateBottomCW();
						else if(cube14.transform.name.Equals("RW"))
							rotateLeftCW();
						else if(cube16.transform.name.Equals("RW"))
							rotateRightCCW();
					}else{
						solutionStep++;
					}				
				}else if(solutionStep == 4){
					// Run with count -1, this call plays no turn. Only when no list is running is
					// the slot-18 sticker read: if it is not Red, the four-turn list starts at 0
					// on the next idle frames. If it is Red, the step advances.
					rotateTopPiece();
					if(!getColor(SP18U).Equals("Red") && action2RotateCount == -1)
						action2RotateCount = 0;
					else{
						if(action2RotateCount == -1){
							solutionStep++;
							action2RotateCount = -1;
						}
					}
				}else if(solutionStep == 5){
					solutionStep++;//skip this step as there's no change in the cube positions
				}else if(solutionStep == 6){
					// Steps 6 to 8 turn all three horizontal layers CCW, which turns the whole
					// cube a quarter about the vertical axis. This carries the placed edge from
					// slot 18 to 16 (topCCWassign sets cube16 from cube18) and frees slot 18 for
					// the next edge.
					solutionStep++;
					rotateTopCCW();
				}else if(solutionStep == 7){
					solutionStep++;
					rotateMiddleCCW();
				}else if(solutionStep == 8){
					solutionStep++;
					rotateBottomCCW();
				}else if(solutionStep == 9){
					// Same search as step 3, for the BR edge. Slot 16 is left out because it now
					// holds the RW edge placed before.
					if(!cube18.transform.name.Equals("BR")){
						if(cube12.transform.name.Equals("BR"))
							rotateBackCCW();
						else if(cube27.transform.name.Equals("BR"))
							rotateFaceCW();
						else if(cube21.transform.name.Equals("BR"))
							rotateMiddleCCW();
						else if(cube23.transform.name.Equals("BR"))
							rotateMiddleCW();
						else if(cube29.transform.name.Equals("BR"))
							rotateFaceCCW();
						else if(cube38.transform.name.Equals("BR"))
							rotateFaceCW();
						else if(cube34.transform.name.Equals("BR"))
							rotateBottomCCW();
						else if(cube36.transform.name.Equals("BR"))
							rotateBottomCW();
						else if(cube32.transform.name.Equals("BR"))
							rotateBottomCW();
						else if(cube14.transform.name.Equals("BR"))
							rotateLeftCW();
					}else{
						solutionStep++;
					}				
				}else if(solutionStep == 10){
					rotateTopPiece();
					if(!getColor(SP18U).Equals("Red") && action2RotateCount == -1)
						action2RotateCount = 0;
					else{
						if(action2RotateCount == -1){
							solutionStep++;
							action2RotateCount = -1;
						}
					}
				}else if(solutionStep == 11){
					solutionStep++;
				}else if(solutionStep == 12){
					solutionStep++;
					rotateTopCCW();
				}else if(solutionStep == 13){
					solutionStep++;
					rotateMiddleCCW();
				}else if(solutionStep == 14){
					solutionStep++;
					rotateBottomCCW();
				}else if(solutionStep == 15){
					// Slots 12 and 16 are left out. After the second quarter turn, RW sits in 12
					// and BR in 16, so the search does not disturb them.
					if(!cube18.transform.name.Equals("RY")){
						if(cube27.transform.name.Equals("RY"))
							rotateFaceCW();
						else if(cube21.transform.name.Equals("RY"))
							rotateMiddleCCW();
						else if(cube23.transform.name.Equals("RY"))
							rotateMiddleCW();
						else if(cube29.transform.name.Equals("RY"))
							rotateFaceCCW();
						else if(cube38.transform.name.Equals("RY"))
							rotateFaceCW();
						else if(cube34.transform.name.Equals("RY"))
							rotateBottomCCW();
						else if(cube36.transform.name.Equals("RY"))
							rotateBottomCW();
						else if(cube32.transform.name.Equals("RY"))
							rotateBottomCW();
						else if(cube14.transform.name.Equals("RY"))
							rotateLeftCW();
					}else{
						solutionStep++;
					}				
				}else if(solutionStep == 16){
					rotateTopPiece();
					if(!getColor(SP18U).Equals("Red") && action2RotateCount == -1)
						action2RotateCount = 0;
					else{
						if(action2RotateCount == -1){
							solutionStep++;
							action2RotateCount = -1;
						}
					}
				}else if(solutionStep == 17){
					solutionStep++;
				}else if(solutionStep == 18){
					solutionStep++;
					rotateTopCCW();
				}else if(solutionStep == 19){
					solutionStep++;
					rotateMiddleCCW();
				}else if(solutionStep == 20){
					solutionStep++;
					rotateBottomCCW();
				}else if(solutionStep == 21){
					// Slots 12, 14 and 16 are left out. They hold the three edges already placed.
					if(!cube18.transform.name.Equals("GR")){
						if(cube27.transform.name.Equals("GR"))
							rotateFaceCW();
						else if(cube21.transform.name.Equals("GR"))
							rotateMiddleCCW();
						else if(cube23.transform.name.Equals("GR"))
							rotateMiddleCW();
						else if(cube29.transform.name.Equals("GR"))
							rotateFaceCCW();
						else if(cube38.transform.name.Equals("GR"))
							rotateFaceCW();
						else if(cube34.transform.name.Equals("GR"))
							rotateBottomCCW();
						else if(cube36.transform.name.Equals("GR"))
							rotateBottomCW();
						else if(cube32.transform.name.Equals("GR"))
							rotateBottomCW();
					}else{
						solutionStep++;
					}				
				}else if(solutionStep == 22){
					rotateTopPiece();
					if(!getColor(SP18U).Equals("Red") && action2RotateCount == -1)
						action2RotateCount = 0;
					else{
						if(action2RotateCount == -1){
							solutionStep++;
							action2RotateCount = -1;
						}
					}
				}else if(solutionStep == 23){
					// Steps 23 to 35 bring each red corner up into slot 19 in turn (GRY, GRW, BRW,
					// BRY), with a whole-cube quarter turn between corners, as in steps 6 to 8.
					moveCornerUp("GRY");
				}else if(solutionStep == 24){
					solutionStep++;
					rotateTopCCW();
				}else if(solutionStep == 25){
					solutionStep++;
					rotateMiddleCCW();
				}else if(solutionStep == 26){
					solutionStep++;
					rotateBottomCCW();
				}else if(solutionStep == 27){
					moveCornerUp("GRW");
				}else if(solutionStep == 28){
					solutionStep++;
					rotateTopCCW();
				}else if(solutionStep == 29){
					solutionStep++;
					rotateMiddleCCW();
				}else if(solutionStep == 30){
					solutionStep++;
					rotateBottomCCW();
				}else if(solutionStep == 31){
					moveCornerUp("BRW");
				}else if(solutionStep == 32){
					solutionStep++;
					rotateTopCCW();
				}else if(solutionStep == 33){
					solutionStep++;
					rotateMiddleCCW();
				}else if(solutionStep == 34){
					solutionStep++;
					rotateBottomCCW();
				}else if(solutionStep == 35){
					moveCornerUp("BRY");
				}else if(solutionStep == 36){
					// Turns the middle layer CW until slot 28 holds the Y center, so that the
					// middle layer lines up with the completed top before the flip.
					returnMiddleRow("Y");
				}else if(solutionStep == 37){
					// Steps 37 to 42 give the left, center and right slices a half turn each.
					// Together this turns the whole cube 180 degrees about the right axis, so the
					// red layer ends up on the bottom.
					solutionStep++;
					rotateLeftCCW();
				}else if(solutionStep == 38){
					solutionStep++;
					rotateLeftCCW();
				}else if(solutionStep == 39){
					solutionStep++;
					rotateCenterCW();
				}else if(solutionStep == 40){
					solutionStep++;
					rotateCenterCW();
				}else if(solutionStep == 41){
					solutionStep++;
					rotateRightCCW();
				}else if(solutionStep == 42){
					solutionStep++;
					rotateRightCCW();
				}
			}else if(solutionStep == 43){
				// Places the BW middle-layer edge through moveSide. Steps 44 to 46 then run a
				// whole-cube quarter turn about the vertical axis, but only if slot 28 does not
				// hold the B center.
				moveSide("BW");
			}else if(solutionStep == 44){
				// Top and bottom turns leave slot 28 alone, so this test gives the same answer at
				// steps 44, 45 and 46. The three turns therefore happen all together or not at
				// all.
				if(!cube28.transform.name.Equals("B"))
					rotateTopCW();
				
				solutionStep++;
			}else if(solutionStep == 45){
				if(!cube28.transform.name.Equals("B"))
					rotateBottomCW();
				
				solutionStep++;
			}else if(solutionStep == 46){
				if(!cube28.transform.name.Equals("B"))
					rotateMiddleCW();
				
				solutionStep++;
			}else if(solutionStep == 47){
				moveSide("BY");
			}else if(solutionStep == 48){
				if(!cube28.transform.name.Equals("Y"))
					rotateTopCW();
				
				solutionStep++;
			}else if(solutionStep == 49){
				if(!cube28.transform.name.Equals("Y"))
					rotateBottomCW();
				
				solutionStep++;
			}else if(solutionStep == 50){
				if(!cube28.transform.name.Equals("Y"))
					rotateMiddleCW();
				
				solutionStep++;
			}else if(solutionStep == 51){
				moveSide("GY");
			}else if(solutionStep == 52){
				if(!cube28.transform.name.Equals("G"))
					rotateTopCW();
				
				solutionStep++;
			}else if(solutionStep == 53){
				if(!cube28.transform.name.Equals("G"))
					rotateBottomCW();
				
				solutionStep++;
			}else if(solutionStep == 54){
				if(!cube28.transform.name.Equals("G"))
					rotateMiddleCW();
				
				solutionStep++;
			}else if(solutionStep == 55){
				moveSide("GW");
			}else if(solutionStep == 56){
				if(!cube28.transform.name.Equals("W"))
					rotateTopCW();
				
				solutionStep++;
			}else if(solutionStep == 57){
				if(!cube28.transform.name.Equals("W"))
					rotateBottomCW();
				
				solutionStep++;
			}else if(solutionStep == 58){
				if(!cube28.transform.name.Equals("W"))
					rotateMiddleCW();
				
				solutionStep++;
			}else if(solutionStep == 59){
				//align the pieces in order to perform an orange cross
				if(action2RotateCount == -1){
					// Reads the four top edge stickers. All Orange ends the step. A matching pair
					// turns the top layer to line the pattern up. Otherwise crossAux runs from 6
					// (its six-turn list once) or from 0 (the same list twice).
					if(getColor(SP12U).Equals("Orange") && getColor(SP14U).Equals("Orange") && getColor(SP18U).Equals("Orange") && getColor(SP16U).Equals("Orange")){
						solutionStep++;
					}else if(getColor(SP12U).Equals("Orange") && getColor(SP18U).Equals("Orange")){
							rotateTopCW();
					}else if(getColor(SP14U).Equals("Orange") && getColor(SP16U).Equals("Orange")){
							action2RotateCount = 6;
					}else if(getColor(SP12U).Equals("Orange") && getColor(SP14U).Equals("Orange")){
							action2RotateCount = 0;
					}else if(getColor(SP12U).Equals("Orange") && getColor(SP16U).Equals("Orange")){
						rotateTopCCW();
					}else if(getColor(SP16U).Equals("Orange") && getColor(SP18U).Equals("Orange")){
						rotateTopCW();
					}else if(getColor(SP14U).Equals("Orange") && getColor(SP18U).Equals("Orange")){
						rotateTopCW();
					}else{
						action2RotateCount = 6;
					}
				}
				// When action2RotateCount is -1, this call plays no turn, so it acts only after
				// one of the branches above has started a list.
				crossAux();
			}else if(solutionStep == 60){
				// Turns the top layer CW until slot 18 holds the OW edge.
				if(cube18.transform.name.Equals("OW")){
					solutionStep++;
				}else{
					rotateTopCW();
				}
			}else if(solutionStep == 61){
				if(action2RotateCount == -1){
					if(!cube18.transform.name.Equals("OW")){
						rotateTopCW();
					}else{
						// All four top edges in their slots ends the step. Otherwise the start
						// index picks a list in crossAux2: 0 runs cases 0 to 8 (9 turns), 10 runs
						// 10 to 24 (15 turns), and 26 runs 26 to 46 (21 turns).
						if(cube12.transform.name.Equals("OY") && cube18.transform.name.Equals("OW") && cube14.transform.name.Equals("GO") && cube16.transform.name.Equals("BO")){
							solutionStep++;
						}else if(cube18.transform.name.Equals("OW") && cube12.transform.name.Equals("OY")){
							action2RotateCount = 0;
						}else if(cube16.transform.name.Equals("BO")){
							action2RotateCount = 10;
						}else if(cube14.transform.name.Equals("GO")){
							action2RotateCount = 26;
						}else{
							action2RotateCount = 0;
						}
					}
				}
				crossAux2();
			}else if(solutionStep == 62){
				//align in order to get blue adn green on their respective sides
				if(action2RotateCount == -1){
					if(!cube18.transform.name.Equals("OW")){
						// Index 27 runs cases 27 to 29 in fourCornerMatchup: top, middle and
						// bottom CW, which is a whole-cube quarter turn, after which the OW check
						// is made again.
						action2RotateCount = 27;
					}else{
						// Start indexes for fourCornerMatchup: 0 gives two whole-cube turns and
						// then the eight-turn corner list (cases 0 to 13), 3 gives one whole-cube
						// turn and then the list, and 6 gives the list alone. 15 gives a CCW
						// whole-cube turn and then the mirrored list (15 to 25).
						if(cube11.transform.name.Equals("GOY") && cube13.transform.name.Equals("BOY") && cube17.transform.name.Equals("GOW") && cube19.transform.name.Equals("BOW")){
							solutionStep++;
						}else if(cube19.transform.name.Equals("BOW")){
							action2RotateCount = 6;
						}else if(cube13.transform.name.Equals("BOY")){
							action2RotateCount = 3;
						}else if(cube11.transform.name.Equals("GOY")){
							action2RotateCount = 0;
						}else if(cube17.transform.name.Equals("GOW")){
							action2RotateCount = 15;
						}else{
							action2RotateCount = 6;
						}
					}
				}
				fourCornerMatchup();
			}else if(solutionStep == 63){
				if(action2RotateCount == -1){
					// Steps 63 to 66 handle one top corner each. finalAux's four turns repeat
					// until the sticker read through SP19U is Orange, and then a top CCW turn
					// brings the next corner into slot 19.
					if(getColor(SP19U).Equals("Orange")){
						solutionStep++;
						rotateTopCCW();
					}else{
						action2RotateCount = 0;
					}
				}
				finalAux();
			}else if(solutionStep == 64){
				if(action2RotateCount == -1){
					if(getColor(SP19U).Equals("Orange")){
						solutionStep++;
						rotateTopCCW();
					}else{
						action2RotateCount = 0;
					}
				}
				finalAux();
			}else if(solutionStep == 65){
				if(action2RotateCount == -1){
					if(getColor(SP19U).Equals("Orange")){
						solutionStep++;
						rotateTopCCW();
					}else{
						action2RotateCount = 0;
					}
				}
				finalAux();
			}else if(solutionStep == 66){
				if(action2RotateCount == -1){
					if(getColor(SP19U).Equals("Orange")){
						solutionStep++;
						rotateTopCCW();
					}else{
						action2RotateCount = 0;
					}
				}
				finalAux();
				
			}else{
				// Past step 66 the solve is over. Clearing actions also switches off the undo
				// branch on the next frame.
				actions = "";
				solve2 = false;
			}
		
			
			
		}
	}

	/// <summary>
	/// Plays one turn of a corner-placing list per idle frame. The missing cases 14 and 26 act as
	/// stops, so a list started at 0, 3 or 6 runs up to 13, one started at 15 runs to 25, and one
	/// started at 27 runs to 29.
	/// </summary>
	void fourCornerMatchup(){
		switch(action2RotateCount){
			case 0:
				rotateTopCW();
				break;
			case 1:
				rotateMiddleCW();
				break;
			case 2:
				rotateBottomCW();
				break;
			case 3:
				rotateTopCW();
				break;
			case 4:
				rotateMiddleCW();
				break;
			case 5:
				rotateBottomCW();
				break;
			case 6:
				rotateTopCW();
				break;
			case 7:
				rotateRightCCW();
				break;
			case 8:
				rotateTopCCW();
				break;
			case 9:
				rotateLeftCCW();
				break;
			case 10:
				rotateTopCW();
				break;
			case 11:
				rotateRightCW();
				break;
			case 12:
				rotateTopCCW();
				break;
			case 13:
				rotateLeftCW();
				break;
			case 15:
				rotateTopCCW();
				break;
			case 16:
				rotateMiddleCCW();
				break;
			case 17:
				rotateBottomCCW();
				break;
			case 18:
				rotateTopCW();
				break;
			case 19:
				rotateRightCCW();
				break;
			case 20:
				rotateTopCCW();
				break;
			case 21:
				rotateLeftCCW();
				break;
			case 22:
				rotateTopCW();
				break;
			case 23:
				rotateRightCW();
				break;
			case 24:
				rotateTopCCW();
				break;
			case 25:
				rotateLeftCW();
				break;
			case 27:
				rotateTopCW();
				break;	
			case 28:
				rotateMiddleCW();
				break;	
			case 29:
				rotateBottomCW();
				break;	
			default:
				action2RotateCount = -1;
				break;
		}
		// The default case has already set -1, so the count only advances while a list is still
		// running.
		if(action2RotateCount != -1)
			action2RotateCount++;
	}
	
	/// <summary>
	/// Four turns (right CW, bottom CW, right CCW, bottom CCW) played over four idle frames from
	/// index 0. Index 4 ends the list.
	/// </summary>
	void finalAux(){
		switch(action2RotateCount){
			case 0:
				rotateRightCW();
				break;
			case 1:
				rotateBottomCW();
				break;
			case 2:
				rotateRightCCW();
				break;
			case 3:
				rotateBottomCCW();
				break;
			default:
				action2RotateCount = -1;
				break;
		}
		if(action2RotateCount != -1)
			action2RotateCount++;
	}

	/// <summary>
	/// Set to 'L' by MoveSideLR's case 9 and back to 'R' when moveSide finishes. Only when LR is
	/// 'L' does moveSide accept a piece found in slot 27 as placed.
	/// </summary>
	static char LR = 'R';

	/// <summary>
	/// Three lists for step 61, separated by the missing cases 9 and 25: 0 to 8, 10 to 24 and 26 to
	/// 46. Each runs to the next gap and then resets the count to -1.
	/// </summary>
	void crossAux2(){
		switch(action2RotateCount){
			case 0:
				rotateRightCCW();
				break;
			case 1:
				rotateTopCW();
				break;
			case 2:
				rotateRightCW();
				break;
			case 3:
				rotateTopCW();
				break;
			case 4:
				rotateRightCCW();
				break;
			case 5:
				rotateTopCW();
				break;
			case 6:
				rotateTopCW();
				break;
			case 7:
				rotateRightCW();
				break;
			case 8:
				rotateTopCW();
				break;
			case 10:
				rotateTopCCW();
				break;
			case 11:
				rotateMiddleCCW();
				break;
			case 12:
				rotateBottomCCW();
				break;
			case 13:
				rotateRightCCW();
				break;
			case 14:
				rotateTopCW();
				break;
			case 15:
				rotateRightCW();
				break;
			case 16:
				rotateTopCW();
				break;
			case 17:
				rotateRightCCW();
				break;
			case 18:
				rotateTopCW();
				break;
			case 19:
				rotateTopCW();
				break;
			case 20:
				rotateRightCW();
				break;
			case 21:
				rotateTopCW();
				break;
			case 22:
				rotateTopCW();
				break;
			case 23:
				rotateMiddleCW();
				break;
			case 24:
				rotateBottomCW();
				break;
			case 26:
				rotateTopCCW();
				break;
			case 27:
				rotateMiddleCCW();
				break;
			case 28:
				rotateBottomCCW();
				break;
			case 29:
				rotateTopCCW();
				break;
			case 30:
				rotateMiddleCCW();
				break;
			case 31:
				rotateBottomCCW();
				break;
			case 32:
				rotateRightCCW();
				break;
			case 33:
				rotateTopCW();
				break;
			case 34:
				rotateRightCW();
				break;
			case 35:
				rotateTopCW();
				break;
			case 36:
				rotateRightCCW();
				break;
			case 37:
				rotateTopCW();
				break;
			case 38:
				rotateTopCW();
				break;
			case 39:
				rotateRightCW();
				break;
			case 40:
				rotateTopCW();
				break;
			case 41:
				rotateTopCW();
				break;
			case 42:
				rotateMiddleCW();
				break;
			case 43:
				rotateBottomCW();
				break;
			case 44:
				rotateTopCW();
				break;
			case 45:
				rotateMiddleCW();
				break;
			case 46:
				rotateBottomCW();
				break;
			default:
				action2RotateCount = -1;
				break;
		}
		if(action2RotateCount != -1)
			action2RotateCount++;
	}
	
	/// <summary>
	/// The same six-turn list written twice: cases 0 to 5 and 6 to 11. Starting at 6 plays it once,
	/// and starting at 0 plays it twice before case 12 ends it.
	/// </summary>
	void crossAux(){
		switch(action2RotateCount){
			case 0:
				rotateFaceCW();
				break;
			case 1:
				rotateRightCCW();
				break;
			case 2:
				rotateTopCW();
				break;
			case 3:
				rotateRightCW();
				break;
			case 4:
				rotateTopCCW();
				break;
			case 5:
				rotateFaceCCW();
				break;
			case 6:
				rotateFaceCW();
				break;
			case 7:
				rotateRightCCW();
				break;
			case 8:
				rotateTopCW();
				break;
			case 9:
				rotateRightCW();
				break;
			case 10:
				rotateTopCCW();
				break;
			case 11:
				rotateFaceCCW();
				break;
			default:
				action2RotateCount = -1;
				break;
		}
		if(action2RotateCount != -1)
			action2RotateCount++;
	}
	
	/// <summary>
	/// Returns the GameObject name of the renderer on the first collider hit within 1 unit of the
	/// sphere. The ray points toward the piece the sticker belongs to. If nothing is hit, the
	/// result is an empty string.
	/// </summary>
	string getColor(GameObject sphere){
		string color = "";
		Vector3 sphereOrigin;
		Vector3 sphereDirection;
		RaycastHit hit = new RaycastHit();
		if(sphere.transform.name.Contains("U")){
			sphereOrigin = sphere.transform.position;
    		sphereDirection = Vector3.down;
		}else if(sphere.transform.name.Contains("L")){
			sphereOrigin = sphere.transform.position;
    		sphereDirection = Vector3.right;
		}else if(sphere.transform.name.Contains("R")){
			sphereOrigin = sphere.transform.position;
    		sphereDirection = Vector3.left;
		}else{
			sphereOrigin = sphere.transform.position;
    		sphereDirection = Vector3.back;
		}
		// A layer mask of -2 sets every bit except bit 0, so the ray skips the Default layer, the
		// one the mouse ray is limited to.
		if(Physics.Raycast(sphereOrigin, sphereDirection, out hit, 1,-2)){
			color = hit.collider.renderer.name;
		}
		return color;
	}
	
	/// <summary>
	/// Moves the named middle-layer edge into slot 29 or 27 and checks its orientation. Each call
	/// either finishes the step, starts a list in MoveSideLR, or makes one top turn to bring the
	/// piece around. Colors are compared by first letter. For example, if slot 28 is named "B" and
	/// getColor returns "Blue", the two letters match.
	/// </summary>
	void moveSide(string cube){
		// Taken from the center now in slot 28, which names the side this edge belongs to.
		string cubeOrientation = cube28.transform.name;
		if(action2RotateCount == -1){
			if(cube27.transform.name.Equals(cube)){
				if(LR == 'L' && getColor(SP27L)[0] != cubeOrientation[0]){
					solutionStep++;
					LR = 'R';
					Debug.Log("Step "+solutionStep);
				}else{
					action2RotateCount = 11;
				}
			}
			else if(cube29.transform.name.Equals(cube)){
				// The piece is in slot 29 and its right sticker does not show the center's color,
				// so it is oriented and the step advances. Otherwise list 0 to 7 runs, taking it
				// out and back in.
				if(getColor(SP29R)[0] != cubeOrientation[0]){
					solutionStep++;
					LR = 'R';
					Debug.Log("Step "+solutionStep);
				}else{
					action2RotateCount = 0;
				}
			}
			else if(cube18.transform.name.Equals(cube)){
				// The piece is on top at slot 18. If its top sticker matches the center, list 9 to
				// 18 runs (middle and bottom CW first, setting LR to 'L'). If not, list 0 to 7
				// runs.
				if(getColor(SP18U)[0] == cubeOrientation[0]){
					cubeOrientation = ""+getColor(SP29R)[0];
					action2RotateCount = 9;
				}else{
					action2RotateCount = 0;
				}
			}
			else if(cube14.transform.name.Equals(cube) && action2RotateCount == -1){
				// The piece is on top but not at slot 18, so a top turn moves it closer and the
				// search runs again on the next idle frame.
				rotateTopCCW();
			}else if((cube12.transform.name.Equals(cube)||cube16.transform.name.Equals(cube)) && action2RotateCount == -1){
				rotateTopCW();
			}else if(cube21.transform.name.Equals(cube) && action2RotateCount == -1){
				action2RotateCount = 20;
			}else if(cube23.transform.name.Equals(cube) && action2RotateCount == -1){
				action2RotateCount = 35;
			}
    	}
    
		MoveSideLR();
	}
	
	/// <summary>
	/// Four lists, separated by the missing cases 8, 19 and 34: 0 to 7, 9 to 18 (11 joins it part
	/// way through), 20 to 33 and 35 to 48. Lists 20 and 35 begin with a whole-cube quarter turn,
	/// CCW or CW, done as three layer turns.
	/// </summary>
	void MoveSideLR(){
    	switch(action2RotateCount){
			case 0:
				rotateTopCW();
				break;
			case 1:
				rotateRightCCW();
				break;
			case 2:
				rotateTopCCW();
				break;
			case 3:
				rotateRightCW();
				break;
			case 4:
				rotateTopCCW();
				break;
			case 5:
				rotateFaceCCW();
				break;
			case 6:
				rotateTopCW();
				break;
			case 7:
				rotateFaceCW();
				break;
			// The only case that changes state besides the turn. It marks that the cube was turned
			// this way, so that moveSide checks the piece's color once it is in slot 27.
			case 9:
				rotateMiddleCW();
				LR = 'L';
				break;
			case 10:
				rotateBottomCW();
				break;
			case 11:
				rotateTopCCW();
				break;
			case 12:
				rotateLeftCCW();
				break;
			case 13:
				rotateTopCW();
				break;
			case 14:
				rotateLeftCW();
				break;
			case 15:
				rotateTopCW();
				break;
			case 16:
				rotateFaceCW();
				break;
			case 17:
				rotateTopCCW();
				break;
			case 18:
				rotateFaceCCW();
				break;
			case 20:
				rotateTopCCW();
				break;
			case 21:
				rotateMiddleCCW();
				break;
			case 22:
				rotateBottomCCW();
				break;
			case 23:
				rotateTopCCW();
				break;
			case 24:
				rotateLeftCCW();
				break;
			case 25:
				rotateTopCW();
				break;
			case 26:
				rotateLeftCW();
				break;
			case 27:
				rotateTopCW();
				break;	
			case 28:
				rotateFaceCW();
				break;	
			case 29:
				rotateTopCCW();
				break;
			case 30:
				rotateFaceCCW();
				break;
			case 31:
				rotateTopCW();
				break;
			case 32:
				rotateMiddleCW();
				break;
			case 33:
				rotateBottomCW();
				break;
			case 35:
				rotateTopCW();
				break;
			case 36:
				rotateMiddleCW();
				break;
			case 37:
				rotateBottomCW();
				break;
			case 38:
				rotateTopCW();
				break;
			case 39:
				rotateRightCCW();
				break;
			case 40:
				rotateTopCCW();
				break;
			case 41:
				rotateRightCW();
				break;
			case 42:
				rotateTopCCW();
				break;
			case 43:
				rotateFaceCCW();
				break;
			case 44:
				rotateTopCW();
				break;
			case 45:
				rotateFaceCW();
				break;
			case 46:
				rotateTopCCW();
				break;
			case 47:
				rotateMiddleCCW();
				break;
			case 48:
				rotateBottomCCW();
				break;
			default:
				action2RotateCount = -1;
				break;
		}
		if(action2RotateCount != -1)
			action2RotateCount++;
	}
	
	/// <summary>
	/// Brings the named corner into slot 19 with the Red sticker up. A corner on the bottom is
	/// turned under slot 39. The three-turn lists starting at 0, 4 or 8 move a corner down from
	/// slots 17, 11 or 13. The four-turn list at 12 lifts it, or twists it if it is already in 19.
	/// </summary>
	void moveCornerUp(string cube){
		//if we are not in phase 4 then we search for a corner in phase 2
		if(!cube19.transform.name.Equals(cube) && action2RotateCount == -1){
			// Each branch either starts a list or makes one bottom turn. For example, from slot 37
			// BottomCCW moves the corner to 39, and then list 12 starts on the next idle frame.
			if(cube39.transform.name.Equals(cube)  && action2RotateCount == -1){
				action2RotateCount = 12;
			}else if(cube37.transform.name.Equals(cube)  && action2RotateCount == -1){
				rotateBottomCCW();
			}else if(cube33.transform.name.Equals(cube)  && action2RotateCount == -1){
				rotateBottomCW();
			}else if(cube31.transform.name.Equals(cube)  && action2RotateCount == -1){
				rotateBottomCW();
			}else if(cube17.transform.name.Equals(cube)  && action2RotateCount == -1){
				action2RotateCount = 0;
			}else if(cube11.transform.name.Equals(cube)  && action2RotateCount == -1){
				action2RotateCount = 4;
			}else if(cube13.transform.name.Equals(cube)  && action2RotateCount == -1){
				action2RotateCount = 8;
			}
		}else if(!getColor(SP19U).Equals("Red") && action2RotateCount == -1){
			// Red is not showing through SP19U, so the four-turn list runs again to twist the
			// corner. This repeats until the corner is oriented.
			action2RotateCount = 12;
		}else if(action2RotateCount == -1){
			solutionStep++;
			action2RotateCount = -1;
			Debug.Log("Step "+solutionStep);
		}
			
		// This runs in the same call as the search above, so a list begins its first turn in the
		// frame it was chosen. The missing cases 3, 7, 11 and 16 end each list.
		switch(action2RotateCount){
			case 0:
				rotateLeftCW();
				break;
			case 1:
				rotateBottomCCW();
				break;
			case 2:
				rotateLeftCCW();
				break;
			case 4:
				rotateBackCCW();
				break;
			case 5:
				rotateBottomCCW();
				break;
			case 6:
				rotateBackCW();
				break;
			case 8:
				rotateBackCW();
				break;
			case 9:
				rotateBottomCW();
				break;
			case 10:
				rotateBackCCW();
				break;
			case 12:
				rotateRightCW();
				break;
			case 13:
				rotateBottomCW();
				break;
			case 14:
				rotateRightCCW();
				break;
			case 15:
				rotateBottomCCW();
				break;
			default:
				action2RotateCount = -1;
				break;
		}
		if(action2RotateCount != -1)
			action2RotateCount++;
	}
	
	/// <summary>
	/// Four turns (7-8-9 slice CCW, top CW, left CCW, top CCW) that flip the edge in slot 18. They
	/// are played one per idle frame, starting from index 0.
	/// </summary>
	void rotateTopPiece(){
		switch(action2RotateCount){
			case 0:
				rotateFaceCCW();
				break;
			case 1:
				rotateTopCW();
				break;
			case 2:
				rotateLeftCCW();
				break;
			case 3:
				rotateTopCCW();
				break;
			default:
				action2RotateCount = -1;
				break;
		}
		if(action2RotateCount != -1)
			action2RotateCount++;
	}

	/// <summary>
	/// Turns the middle layer CW one quarter per idle frame until slot 28 holds the named center.
	/// </summary>
	void returnMiddleRow(string cube){
		if(!cube28.transform.name.Equals(cube))
			rotateMiddleCW();
		else{
			solutionStep++;
			Debug.Log("Step "+solutionStep);
		}
	}
	
	// Method used to get any keyboard Input
	void getRotationInput() {
		// The A and D keys turn the whole cube about the vertical axis, and W and S about the
		// horizontal axis. The layer or slice assign calls keep the slot fields true to the view,
		// and the animation comes from rotHelperY or rotHelperX alone.
		if (Input.GetKeyDown(KeyCode.A) && !isMoving) {
			// The whole-cube turn is logged as the codes of the three layer turns it equals, so
			// the undo branch replays it as three separate layer turns.
			actions += "680";
			isMoving = true;
			rotHelperY = 90;
			
			// Assign the Left-Right Face to move
			topCCWassign ();
			middleCCWassign();
			bottomCCWassign ();
		}
		else if (Input.GetKeyDown(KeyCode.D) && !isMoving) {
			actions += "579";
			isMoving = true;
			rotHelperY = -90;
			
			// Assign the Left-Right Face to move
			topCWassign ();
			middleCWassign();
			bottomCWassign ();
		}
		else if (Input.GetKeyDown(KeyCode.W) && !isMoving) {
			actions += "abc";
			isMoving = true;
			rotHelperX = -90;
			
			// Assign the Left-Right Face to move
			leftCWassign();
			centerCWassign();
			rightCWassign();
		}
		
		// This is a separate if, not an else-if. The !isMoving test stops it from acting in the
		// same frame as a W, A or D press, since those set isMoving.
		if (Input.GetKeyDown(KeyCode.S) && !isMoving) {
			actions += "ABC";
			isMoving = true;
			rotHelperX = 90;
			
			// Assign the Left-Right Face to move
			leftCCWassign();
			centerCCWassign();
			rightCCWassign();
		}
	}
	
	// Methods used to rotate the cube's vertices
	void yaxisCW() {
		// All nine slice pieces turn together 5 degrees about world up, through the origin. Each
		// call brings moveLeft 5 closer to zero.
		for(int i = 0; i < 9; i++)
			cubesToMove[i].transform.RotateAround(new Vector3(0,0,0), Vector3.up, 5);
		moveLeft -= 5;
	}
	
	void yaxisCCW() {
		for(int i = 0; i < 9; i++) 
			cubesToMove[i].transform.RotateAround(new Vector3(0,0,0), Vector3.up, -5);
		moveLeft += 5;		
	}
	
	void xAxisCW() {
		for(int i = 0; i < 9; i++)
			cubesToMove[i].transform.RotateAround(cubesToMove[4].transform.position, Vector3.right, 5);
		// moveForward starts negative on this path, so adding 5 moves it toward zero.
		moveForward += 5;
	}
	
	void xAxisCCW() {
		for(int i = 0; i < 9; i++)
			cubesToMove[i].transform.RotateAround(new Vector3(0,0,0), Vector3.right, -5);
		moveForward -= 5;
	}
	
	void zAxisCW() {
		for(int i = 0; i < 9; i++)
			cubesToMove[i].transform.RotateAround(new Vector3(0,0,0), Vector3.forward, 5);
		moveFace += 5;
	}
	
	void zAxisCCW() {
		for(int i = 0; i < 9; i++)
			cubesToMove[i].transform.RotateAround(new Vector3(0,0,0), Vector3.forward, -5);
		moveFace -= 5;
	}
	
	/// <summary>
	/// Snaps each piece back to its slot's stored position. Since the fields were reassigned at the
	/// start of the turn, cubeXY already names the piece that has landed in slot XY. Only the
	/// position is reset, not the rotation.
	/// </summary>
	void fixPositions() {
		// This makes sure that the cubes don't get messed up when translating from an axis to another. 
		// Meaning, if we move an axis either CW or CCW, we want it to right back on it's positions and not a few pixels above/below.
		cube11.transform.position = pos11;
		cube12.transform.position = pos12;
		cube13.transform.position = pos13;
		cube14.transform.position = pos14;
		cube15.transform.position = pos15;
		cube16.transform.position = pos16;
		cube17.transform.position = pos17;
		cube18.transform.position = pos18;
		cube19.transform.position = pos19;
		
		cube21.transform.position = pos21;
		cube22.transform.position = pos22;
		cube23.transform.position = pos23;
		cube24.transform.position = pos24;
		cube25.transform.position = pos25;
		cube26.transform.position = pos26;
		cube27.transform.position = pos27;
		cube28.transform.position = pos28;
		cube29.transform.position = pos29;
		
		cube31.transform.position = pos31;
		cube32.transform.position = pos32;
		cube33.transform.position = pos33;
		cube34.transform.position = pos34;
		cube35.transform.position = pos35;
		cube36.transform.position = pos36;
		cube37.transform.position = pos37;
		cube38.transform.position = pos38;
		cube39.transform.position = pos39;
	}
	
	// Method used to assign the cubes to be moved (in same axis)
	private GameObject tempCube;
	/// <summary>
	/// Holds the nine pieces of the slice that is turning now. Each assign method replaces the
	/// array, and the axis methods use all nine entries.
	/// </summary>
	private GameObject [] cubesToMove;
	
	/// <summary>
	/// Reassigns the top-layer fields for a CW turn as seen from above and lists the layer for the
	/// animation. Pieces move from slot 17 to 11, 19 to 17, 13 to 19 and 11 to 13, and edges from
	/// 14 to 12, 18 to 14, 16 to 18 and 12 to 16. The fields change at the start of the turn, so
	/// anything reading them during the animation already sees the end state.
	/// </summary>
	void topCWassign() {
		/*
		 * 011 017
		 * 012 018
		 * 013 019
		*/
		
		cubesToMove = new GameObject[9];
		tempCube = cube11;
		cubesToMove [0] = cube11 = cube17;
		cubesToMove [1] = cube17 = cube19;
		cubesToMove [2] = cube19 = cube13;
		cubesToMove [3] = cube13 = tempCube;
		// The center (slot 15) stays in its slot but is still turned, so the array holds all nine
		// pieces of the layer.
		cubesToMove [4] = cube15;
		
		tempCube = cube12;
		cubesToMove [5] = cube12 = cube14;
		cubesToMove [6] = cube14 = cube18;
		cubesToMove [7] = cube18 = cube16;
		cubesToMove [8] = cube16 = tempCube;
	}
	
	void middleCWassign() {
		/*
		 * 021 027
		 * 022 028
		 * 023 029
		*/
		
		cubesToMove = new GameObject[9];
		tempCube = cube21;
		cubesToMove [0] = cube21 = cube27;
		cubesToMove [1] = cube27 = cube29;
		cubesToMove [2] = cube29 = cube23;
		cubesToMove [3] = cube23 = tempCube;
		cubesToMove [4] = cube25;
		
		tempCube = cube22;
		cubesToMove [5] = cube22 = cube24;
		cubesToMove [6] = cube24 = cube28;
		cubesToMove [7] = cube28 = cube26;
		cubesToMove [8] = cube26 = tempCube;
	}
	
	void bottomCWassign() {
		/*
		 * 031 037
		 * 032 038
		 * 033 039
		*/
		
		cubesToMove = new GameObject[9];
		tempCube = cube31;
		cubesToMove [0] = cube31 = cube37;
		cubesToMove [1] = cube37 = cube39;
		cubesToMove [2] = cube39 = cube33;
		cubesToMove [3] = cube33 = tempCube;
		cubesToMove [4] = cube35;
		
		tempCube = cube32;
		cubesToMove [5] = cube32 = cube34;
		cubesToMove [6] = cube34 = cube38;
		cubesToMove [7] = cube38 = cube36;
		cubesToMove [8] = cube36 = tempCube;
	}
	
	void topCCWassign() {
		cubesToMove = new GameObject[9];
		tempCube = cube11;
		cubesToMove [0] = cube11 = cube13;
		cubesToMove [1] = cube13 = cube19;
		cubesToMove [2] = cube19 = cube17;
		cubesToMove [3] = cube17 = tempCube;
		cubesToMove [4] = cube15;
		
		tempCube = cube12;
		cubesToMove [5] = cube12 = cube16;
		cubesToMove [6] = cube16 = cube18;
		cubesToMove [7] = cube18 = cube14;
		cubesToMove [8] = cube14 = tempCube;
	}
	
	void middleCCWassign() {
		cubesToMove = new GameObject[9];
		tempCube = cube21;
		cubesToMove [0] = cube21 = cube23;
		cubesToMove [1] = cube23 = cube29;
		cubesToMove [2] = cube29 = cube27;
		cubesToMove [3] = cube27 = tempCube;
		cubesToMove [4] = cube25;
		
		tempCube = cube22;
		cubesToMove [5] = cube22 = cube26;
		cubesToMove [6] = cube26 = cube28;
		cubesToMove [7] = cube28 = cube24;
		cubesToMove [8] = cube24 = tempCube;
	}
	
	void bottomCCWassign() {
		cubesToMove = new GameObject[9];
		tempCube = cube31;
		cubesToMove [0] = cube31 = cube33;
		cubesToMove [1] = cube33 = cube39;
		cubesToMove [2] = cube39 = cube37;
		cubesToMove [3] = cube37 = tempCube;
		cubesToMove [4] = cube35;
		
		tempCube = cube32;
		cubesToMove [5] = cube32 = cube36;
		cubesToMove [6] = cube36 = cube38;
		cubesToMove [7] = cube38 = cube34;
		cubesToMove [8] = cube34 = tempCube;
	}

	/// <summary>
	/// Left slice, made of slots 11, 14, 17, 21, 24, 27, 31, 34 and 37. Corners move from slot 31
	/// to 11, 37 to 31, 17 to 37 and 11 to 17. Edges move from 21 to 14, 34 to 21, 27 to 34 and 14
	/// to 27, and 24 is the center.
	/// </summary>
	void leftCWassign() {
		cubesToMove = new GameObject[9];
		tempCube = cube11;
		cubesToMove [0] = cube11 = cube31;
		cubesToMove [1] = cube31 = cube37;
		cubesToMove [2] = cube37 = cube17;
		cubesToMove [3] = cube17 = tempCube;
		
		tempCube = cube14;		
		cubesToMove [4] = cube24;
		cubesToMove [5] = cube14 = cube21;
		cubesToMove [6] = cube21 = cube34;
		cubesToMove [7] = cube34 = cube27;
		cubesToMove [8] = cube27 = tempCube;
	}
	
	void leftCCWassign() {
		cubesToMove = new GameObject[9];
		tempCube = cube11;
		cubesToMove [0] = cube11 = cube17;
		cubesToMove [1] = cube17 = cube37;
		cubesToMove [2] = cube37 = cube31;
		cubesToMove [3] = cube31 = tempCube;
		
		tempCube = cube14;		
		cubesToMove [4] = cube24;
		cubesToMove [5] = cube14 = cube27;
		cubesToMove [6] = cube27 = cube34;
		cubesToMove [7] = cube34 = cube21;
		cubesToMove [8] = cube21 = tempCube;
	}
	
	/// <summary>
	/// Center slice, made of slots 12, 15, 18, 22, 25, 28, 32, 35 and 38. It moves top centers and
	/// middle centers together, with slot 25 as the fixed center, and carries slot 15 to 28 on a CW
	/// turn.
	/// </summary>
	void centerCWassign() {
		cubesToMove = new GameObject[9];
		tempCube = cube12;
		cubesToMove [0] = cube12 = cube32;
		cubesToMove [1] = cube32 = cube38;
		cubesToMove [2] = cube38 = cube18;
		cubesToMove [3] = cube18 = tempCube;
		
		tempCube = cube15;
		cubesToMove [4] = cube25;
		cubesToMove [5] = cube15 = cube22;
		cubesToMove [6] = cube22 = cube35;
		cubesToMove [7] = cube35 = cube28;
		cubesToMove [8] = cube28 = tempCube;
	}
	
	void centerCCWassign() {
		cubesToMove = new GameObject[9];
		tempCube = cube12;
		cubesToMove [0] = cube12 = cube18;
		cubesToMove [1] = cube18 = cube38;
		cubesToMove [2] = cube38 = cube32;
		cubesToMove [3] = cube32 = tempCube;
		
		tempCube = cube15;
		cubesToMove [4] = cube25;
		cubesToMove [5] = cube15 = cube28;
		cubesToMove [6] = cube28 = cube35;
		cubesToMove [7] = cube35 = cube22;
		cubesToMove [8] = cube22 = tempCube;
	}
	
	void rightCWassign() {
		cubesToMove = new GameObject[9];
		tempCube = cube13;
		cubesToMove [0] = cube13 = cube33;
		cubesToMove [1] = cube33 = cube39;
		cubesToMove [2] = cube39 = cube19;
		cubesToMove [3] = cube19 = tempCube;
		
		tempCube = cube16;		
		cubesToMove [4] = cube26;
		cubesToMove [5] = cube16 = cube23;
		cubesToMove [6] = cube23 = cube36;
		cubesToMove [7] = cube36 = cube29;
		cubesToMove [8] = cube29 = tempCube;
	}
	
	void rightCCWassign() {
		cubesToMove = new GameObject[9];
		tempCube = cube13;
		cubesToMove [0] = cube13 = cube19;
		cubesToMove [1] = cube19 = cube39;
		cubesToMove [2] = cube39 = cube33;
		cubesToMove [3] = cube33 = tempCube;
		
		tempCube = cube16;		
		cubesToMove [4] = cube26;
		cubesToMove [5] = cube16 = cube29;
		cubesToMove [6] = cube29 = cube36;
		cubesToMove [7] = cube36 = cube23;
		cubesToMove [8] = cube23 = tempCube;
	}
	
	/// <summary>
	/// The 7-8-9 slice (slots 17 to 19, 27 to 29, 37 to 39), the face the mouse handler reads. A CW
	/// turn moves slot 27 to 18, which is how steps 3, 9, 15 and 21 lift an edge from slot 27 into
	/// slot 18.
	/// </summary>
	void faceCWassign() {
		cubesToMove = new GameObject[9];
		tempCube = cube17;
		cubesToMove [0] = cube17 = cube37;
		cubesToMove [1] = cube37 = cube39;
		cubesToMove [2] = cube39 = cube19;
		cubesToMove [3] = cube19 = tempCube;
		
		tempCube = cube18;
		cubesToMove [4] = cube28;
		cubesToMove [5] = cube18 = cube27;
		cubesToMove [6] = cube27 = cube38;
		cubesToMove [7] = cube38 = cube29;
		cubesToMove [8] = cube29 = tempCube;
	}
	
	void faceCCWassign() {
		cubesToMove = new GameObject[9];
		tempCube = cube17;
		cubesToMove [0] = cube17 = cube19;
		cubesToMove [1] = cube19 = cube39;
		cubesToMove [2] = cube39 = cube37;
		cubesToMove [3] = cube37 = tempCube;
		
		tempCube = cube18;
		cubesToMove [4] = cube28;
		cubesToMove [5] = cube18 = cube29;
		cubesToMove [6] = cube29 = cube38;
		cubesToMove [7] = cube38 = cube27;
		cubesToMove [8] = cube27 = tempCube;
	}
	
	/// <summary>
	/// The 1-2-3 slice (slots 11 to 13, 21 to 23, 31 to 33), used only by the solver through
	/// rotateBackCCW and rotateBackCW. Edges move from slot 23 to 12, 32 to 23, 21 to 32 and 12 to
	/// 21, and corners from 33 to 13, 31 to 33, 11 to 31 and 13 to 11.
	/// </summary>
	void backCCWassign() {
		cubesToMove = new GameObject[9];
		tempCube = cube12;
		cubesToMove [0] = cube12 = cube23;
		cubesToMove [1] = cube23 = cube32;
		cubesToMove [2] = cube32 = cube21;
		cubesToMove [3] = cube21 = tempCube;
		
		tempCube = cube13;
		cubesToMove [4] = cube22;
		cubesToMove [5] = cube13 = cube33;
		cubesToMove [6] = cube33 = cube31;
		cubesToMove [7] = cube31 = cube11;
		cubesToMove [8] = cube11 = tempCube;
	}
	
	void backCWassign() {
		cubesToMove = new GameObject[9];
		tempCube = cube12;
		cubesToMove [0] = cube12 = cube21;
		cubesToMove [1] = cube21 = cube32;
		cubesToMove [2] = cube32 = cube23;
		cubesToMove [3] = cube23 = tempCube;
		
		tempCube = cube13;
		cubesToMove [4] = cube22;
		cubesToMove [5] = cube13 = cube11;
		cubesToMove [6] = cube11 = cube31;
		cubesToMove [7] = cube31 = cube33;
		cubesToMove [8] = cube33 = tempCube;
	}
}
