/*
 * Runs a 3×3×3 layered cube puzzle built from 27 scene objects. It reads mouse drags, two-finger
 * swipes and keys, shuffles with random turns, and runs a scripted solver. Each turn first
 * permutes the references in the cube11…cube39 slot fields, so every field already names the
 * object that will end up in that slot. Update then animates the nine affected objects 5 degrees
 * per frame until the 90-degree counter reaches zero, and snaps every object back to its slot's
 * starting position. Recorded turns append one code character to actions, which the undo branch of
 * Update replays backwards. Solve2 advances solutionStep by at most one decision per idle frame,
 * reading piece names from the slot fields and sticker colours through raycasts from probe
 * objects, and uses action2RotateCount to play fixed move sequences across frames.
 */
using UnityEngine;

public class rubics_Script : MonoBehaviour {
	/// <summary>
	/// Degrees left in a whole-cube turn about world up (Y) and world right (X). Update moves each
	/// value 5 toward zero per frame while rotating this object's transform, so ±90 takes 18
	/// frames.
	/// </summary>
	static int rotHelperY;
	static int rotHelperX;
	/// <summary>
	/// Degrees left in a single-slice turn, dispatched to the yaxis, xAxis and zAxis helpers. The
	/// turn starters set these to ±90. The cube counts as idle only when all five counters are
	/// zero.
	/// </summary>
	static int moveLeft;
	static int moveForward;
	static int moveFace;
	/// <summary>
	/// Set by every turn starter and cleared only in Update once all five counters are zero. Input,
	/// shuffling and every solver step wait on it, so only one turn runs at a time.
	/// </summary>
	static bool isMoving;
	static Vector3 startMousePos;
	static Vector3 endMousePos;
	/// <summary>
	/// Name of the object under the pointer at the last mouse press, or empty when that press hit
	/// nothing on layer 0.
	/// </summary>
	static string hitName = string.Empty;
	static bool isShuffling;
	/// <summary>
	/// solve puts Update into undo mode until actions is empty. solve2 runs Solve2 every frame
	/// until step 67 clears it.
	/// </summary>
	static bool solve;
	static bool solve2;
	/// <summary>
	/// History of recorded turns, one code character each, newest last.
	/// </summary>
	static string actions;
	/// <summary>
	/// -1 when idle. The ShuffleCube button sets it to 0, and it counts turns up to 40.
	/// </summary>
	static int shuffleCount;
	/// <summary>
	/// Slot fields: the first digit picks the layer turned by the top, middle and bottom moves (1,
	/// 2, 3). The second digit picks a position in that layer. Positions 7-9 form the slice the
	/// face moves turn, 1-3 the slice the back moves turn, and columns 1/4/7, 2/5/8 and 3/6/9 the
	/// left, center and right slices.
	/// </summary>
	public GameObject cube11; public GameObject cube12; public GameObject cube13;
	public GameObject cube14; public GameObject cube15; public GameObject cube16;
	public GameObject cube17; public GameObject cube18; public GameObject cube19;
	public GameObject cube21; public GameObject cube22; public GameObject cube23;
	public GameObject cube24; public GameObject cube25; public GameObject cube26;
	public GameObject cube27; public GameObject cube28; public GameObject cube29;
	public GameObject cube31; public GameObject cube32; public GameObject cube33;
	public GameObject cube34; public GameObject cube35; public GameObject cube36; 
	public GameObject cube37; public GameObject cube38; public GameObject cube39;

	/// <summary>
	/// Probe objects beside individual stickers. getColor casts a short ray from one of them,
	/// choosing the direction from letters in its scene name.
	/// </summary>
	public GameObject SP11U;
	public GameObject SP12B; public GameObject SP12U;
	public GameObject SP13U;
	public GameObject SP14U;
	public GameObject SP16U;
	public GameObject SP17U; public GameObject SP17L;
	public GameObject SP18U;
	public GameObject SP19U; public GameObject SP19R;
	public GameObject SP27L;
	public GameObject SP29R;
	public GameObject SP37L;
	public GameObject SP39R;
	
	/// <summary>
	/// World position of each slot, captured in Start. fixPositions writes these back to whichever
	/// object the slot field refers to at that moment.
	/// </summary>
	Vector3 pos11; Vector3 pos12; Vector3 pos13;
	Vector3 pos14; Vector3 pos15; Vector3 pos16;
	Vector3 pos17; Vector3 pos18; Vector3 pos19;
	Vector3 pos21; Vector3 pos22; Vector3 pos23;
	Vector3 pos24; Vector3 pos25; Vector3 pos26;
	Vector3 pos27; Vector3 pos28; Vector3 pos29;
	Vector3 pos31; Vector3 pos32; Vector3 pos33;
	Vector3 pos34; Vector3 pos35; Vector3 pos36;
	Vector3 pos37; Vector3 pos38; Vector3 pos39;

	GameObject[] spheres;
	/// <summary>
	/// tempCube is the swap temporary for the assign methods. cubesToMove holds the nine objects of
	/// the slice being animated, with that slice's center piece at index 4.
	/// </summary>
	GameObject tempCube; GameObject[] cubesToMove;
	
	//touch screen to rotate
	Vector2 initPos1;
	/// <summary>
	/// Positions of both touches when either began and when either ended. Only the first finger's
	/// displacement decides the turn.
	/// </summary>
	Vector2 initPos2;
	Vector2 finalPos1;
	Vector2 finalPos2;
	
	

	/// <summary>
	/// Captures slot positions before any turn can move an object, and resets the counters and the
	/// shuffle and undo flags. solve2, solutionStep, action2RotateCount and LR are static and are
	/// not reset here, so they keep whatever value they last had.
	/// </summary>
	void Start () {
		pos11 = cube11.transform.position; pos12 = cube12.transform.position; pos13 = cube13.transform.position;
		pos14 = cube14.transform.position; pos15 = cube15.transform.position; pos16 = cube16.transform.position;
		pos17 = cube17.transform.position; pos18 = cube18.transform.position; pos19 = cube19.transform.position;
		pos21 = cube21.transform.position; pos22 = cube22.transform.position; pos23 = cube23.transform.position;
		pos24 = cube24.transform.position; pos25 = cube25.transform.position; pos26 = cube26.transform.position;
		pos27 = cube27.transform.position; pos28 = cube28.transform.position; pos29 = cube29.transform.position;
		pos31 = cube31.transform.position; pos32 = cube32.transform.position; pos33 = cube33.transform.position;
		pos34 = cube34.transform.position; pos35 = cube35.transform.position; pos36 = cube36.transform.position;
		pos37 = cube37.transform.position; pos38 = cube38.transform.position; pos39 = cube39.transform.position;

		rotHelperY = 0;
		rotHelperX = 0;
		moveLeft = 0;
		moveForward = 0;
		moveFace = 0;
		isMoving = false;
		// Nine nulls until the first assign method fills the array. No animation helper runs
		// before then, because every counter starts at zero.
		cubesToMove = new GameObject[9];
		
		isShuffling = false;
		shuffleCount = -1;
		
		solve = false;
		actions = string.Empty;
	}
	
	
	/// <summary>
	/// -1 when no scripted sequence runs. Otherwise it is the index of the next move in the active
	/// sequencer method, which issues that move and adds one. An index with no case resets it to
	/// -1, so gaps split each table into sub-sequences and the start index picks one. For example,
	/// fourCornerMatchup started at 27 plays 27, 28 and 29, then stops at 30.
	/// </summary>
	static int action2RotateCount = -1;
	/// <summary>
	/// 0 before any solve, then 1 to 67. OnGUI hides the progress bar at 0 and at 67.
	/// </summary>
	static int solutionStep = 0;
	/// <summary>
	/// Set to 'L' by MoveSideLR case 9. It is read only in moveSide's slot-27 branch and goes back
	/// to 'R' whenever an edge is finished.
	/// </summary>
	static char LR = 'R';
	/// <summary>
	/// Draws a progress bar in a band 80% of the screen wide, starting a tenth in and 1/25 of the
	/// height down. Solver percent truncates solutionStep/67, so step 33 shows 49%. Shuffle percent
	/// is shuffleCount/40, so 20 shows 50%. Both bars use the same rectangle.
	/// </summary>
	void OnGUI()
	{
		
			GUIStyle countStyle = new GUIStyle(GUI.skin.textField);
			countStyle.alignment = TextAnchor.MiddleCenter;
			countStyle.fontSize = 30;	
		if(solutionStep != 0 && solutionStep != 67) {
			GUI.TextField(new Rect(Screen.width/10, Screen.height/25, (Screen.width/10)*8, Screen.height/25), "Solution " + (int)((solutionStep / 67.0f) * 100) + "% complete", countStyle);
		}
		if(isShuffling) {
			GUI.TextField(new Rect(Screen.width/10, Screen.height/25, (Screen.width/10)*8, Screen.height/25), "Shuffling " + (int)((shuffleCount/40.0f) * 100) + "% complete", countStyle);
				
		}
	}
		
	
	/// <summary>
	/// Per frame: detect that the last turn ended, then pick one mode by precedence (solver, then
	/// shuffle, then user input, then undo), then advance any running animation. Because animation
	/// runs last, a turn started this frame already moves its first 5 degrees.
	/// </summary>
	void Update () {
		// An empty history ends undo mode.
		if(actions.Equals(string.Empty)) solve = false;
		// All counters at zero means the last turn has finished. Snapping positions here removes
		// drift from the repeated 5-degree RotateAround steps before any name check or probe
		// raycast runs.
		if((rotHelperX == 0)
		  && (rotHelperY == 0)
		  && (moveLeft == 0)
		  && (moveForward == 0)
		  && (moveFace == 0)) {
			isMoving = false;
			fixPositions();
		}
		if(solve2) {
			Solve2();
		} else {
			// Shuffling issues one random turn per idle frame and ignores user input.
			if(isShuffling) {
				if(!isMoving) {
					shuffleCount++;
					// Random.Range with int bounds excludes the maximum, so temp is 1 to 14, one
					// of the fourteen recorded turns. Back turns are never picked.
					int temp = Random.Range(1,15);
					switch(temp) {
					case 1:
						rotateTopCW();
						break;
					case 2:
						rotateTopCCW();
						break;
					case 3:
						rotateMiddleCW();
						break;
					case 4:
						rotateMiddleCCW();
						break;
					case 5:
						rotateBottomCW();
						break;
					case 6:
						rotateLeftCW();
						break;
					case 7:
						rotateLeftCCW();
						break;
					case 8:
						rotateBottomCCW();
						break;
					case 9:
						rotateCenterCW();
						break;
					case 10:
						rotateCenterCCW();
						break;
					case 11:
						rotateRightCW();
						break;
					case 12:
						rotateRightCCW();
						break;
					case 13:
						rotateFaceCW();
						break;
					case 14:
						rotateFaceCCW();
						break;	
					}
					
				}
				// shuffleCount is raised before each turn, so a shuffle started at 0 stops right
				// after issuing its 40th turn, while that turn is still animating.
				if(shuffleCount == 40) {
					shuffleCount = -1;
					isShuffling = false;
				}
					
			} else if(!solve) {
				if(!isMoving) {
					getRotationInput();
					
						// The press raycasts only layer 0 (mask 1) and remembers the pointer
						// position and the hit object's name for the release.
						if(Input.GetMouseButtonDown(0)) {
							RaycastHit hit;
							bool result = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity, 1);
							if(result) {
								startMousePos = Input.mousePosition;
								hitName = hit.transform.gameObject.name;
							} else {
								hitName = string.Empty;
							}
					} 
						if(Input.GetMouseButtonUp(0)) {
							endMousePos = Input.mousePosition;
							float sx = startMousePos.x; float sy = startMousePos.y;
							float ex = endMousePos.x; float ey = endMousePos.y;
							char yorx; int temp;
							// A drag that is more horizontal gives 'y', a turn about the vertical
							// axis. A more vertical or equal drag gives 'x'. temp is +1 for right
							// or up and -1 otherwise, so a drag from (100,100) to (180,120) gives
							// 'y' and +1.
							if(Mathf.Abs(ex - sx) > Mathf.Abs(ey - sy)) {
								yorx = 'y';
							} else {
								yorx = 'x';
							}
							if(yorx == 'y') {
								if(ex > sx) {
									temp = 1;
								} else {
									temp = -1;
								}
							} else {
								if(ey > sy) {
									temp = 1;
								} else {
									temp = -1;
								}
							}
							
							// Horizontal drags on the object named Plane turn the face slice.
							if(hitName.Equals("Plane") && yorx == 'y') {
								
								if(temp == 1) {
									rotateFaceCW();
								} else {
									rotateFaceCCW();
								}
								
							} else {
								// The hit name is compared with the objects the slot fields hold
								// now, so the slice is picked by the piece's current slot.
								// Vertical drags on slots x7, x8 or x9 turn the left, center or
								// right slice. Horizontal drags on rows 17-19, 27-29 or 37-39 turn
								// the top, middle or bottom layer. Slots 17, 19, 37 and 39 appear
								// in two lists, and drag direction resolves them.
								if((hitName.Equals(cube17.transform.name) 
								|| hitName.Equals(cube27.transform.name)
								|| hitName.Equals(cube37.transform.name)) && yorx == 'x') {
									if(temp == 1) {
										rotateLeftCCW();
									} else {
										rotateLeftCW();
									}
								} else if((hitName.Equals(cube18.transform.name) 
								|| hitName.Equals(cube28.transform.name)
								|| hitName.Equals(cube38.transform.name)) && yorx == 'x') {
									if(temp == 1) {
										rotateCenterCCW();
									} else {
										rotateCenterCW();
									}
								} else if((hitName.Equals(cube19.transform.name) 
								|| hitName.Equals(cube29.transform.name)
								|| hitName.Equals(cube39.transform.name)) && yorx == 'x') {
									if(temp == 1) {
										rotateRightCCW();
									} else {
										rotateRightCW();
									}
								} else if((hitName.Equals(cube17.transform.name) 
								|| hitName.Equals(cube18.transform.name)
								|| hitName.Equals(cube19.transform.name)) && yorx == 'y') {
									if(temp == 1) {
										rotateTopCCW();
									} else {
										rotateTopCW();
									}
								} else if((hitName.Equals(cube27.transform.name) 
								|| hitName.Equals(cube28.transform.name)
								|| hitName.Equals(cube29.transform.name)) && yorx == 'y') {
									if(temp == 1) {
										rotateMiddleCCW();
									} else {
										rotateMiddleCW();
									}
								} else if((hitName.Equals(cube37.transform.name) 
								|| hitName.Equals(cube38.transform.name)
								|| hitName.Equals(cube39.transform.name)) && yorx == 'y') {
									if(temp == 1) {
										rotateBottomCCW();
									} else {
										rotateBottomCW();
									}
								}
							}
							// A release is handled once; the next one needs a press of its own.
							hitName = string.Empty;
						}
				}
			} else {
				// Undo takes the newest code and plays its inverse. That inverse appends its own
				// code, so dropping the last two characters removes both. With "5680", '0' runs
				// rotateBottomCW, which appends '9' to make "56809", and trimming leaves "568". A
				// whole-cube turn recorded as three codes is therefore undone in three turns.
				if(!isMoving && actions.Length > 0) {
					char temp = actions[actions.Length - 1];
						switch(temp) {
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
						default:
							break;
						}
						actions = actions.Substring(0, actions.Length - 2);
					}
				}
		}
		// A positive rotHelperY turns this object -5 degrees about world up, and a negative one
		// +5. For rotHelperX the sign mapping is the other way round. Speed is per frame, not per
		// second.
		if(rotHelperY < 0) {
			transform.Rotate(Vector3.up, 5, Space.World);
			rotHelperY += 5;
		} else if(rotHelperY > 0) {
			transform.Rotate(Vector3.up, -5, Space.World);
			rotHelperY -= 5;
		}
		if(rotHelperX > 0) {
			transform.Rotate(Vector3.right, 5, Space.World);
			rotHelperX -= 5;
		} else if(rotHelperX < 0) {
			transform.Rotate(Vector3.right, -5, Space.World);
			rotHelperX += 5;
		}
		// Only one slice counter is nonzero at a time, because every starter waits for isMoving to
		// clear.
		if(moveLeft > 0) {
			yaxisCW();
		} else if(moveLeft < 0) {
			yaxisCCW();
		}
		if(moveForward > 0) {
			xAxisCCW();
		} else if(moveForward < 0) {
			xAxisCW();
		}
		if(moveFace > 0) {
			zAxisCCW();
		} else if(moveFace < 0) {
			zAxisCW();	
		}
	}
	/// <summary>
	/// Each recorded turn appends its code, marks the cube busy, permutes the slot fields
	/// immediately and sets the animation counter. Code pairs are 5/6 top, 7/8 middle, 9/0 bottom,
	/// a/A left, b/B center, c/C right and d/D face, matching the undo table in Update.
	/// </summary>
	void rotateTopCW() {
		actions = actions + "5";
		isMoving = true;
		topCWassign();
		moveLeft = 90;
	}
	void rotateTopCCW() {
		actions = actions + "6";
		isMoving = true;
		topCCWassign();
		moveLeft = -90;
	}
	void rotateMiddleCW() {
		actions = actions + "7";
		isMoving = true;
		middleCWassign();
		moveLeft = 90;
	}
	void rotateMiddleCCW() {
		actions = actions + "8";
		isMoving = true;
		middleCCWassign();
		moveLeft = -90;
	}
	void rotateBottomCW() {
		actions = actions + "9";
		isMoving = true;
		bottomCWassign();
		moveLeft = 90;
	}
	void rotateBottomCCW() {
		actions = actions + "0";
		isMoving = true;
		bottomCCWassign();
		moveLeft = -90;
	}
	void rotateLeftCW() {
		actions = actions + "a";
		isMoving = true;
		leftCWassign();
		moveForward = 90;
	}
	void rotateLeftCCW() {
		actions = actions + "A";
		isMoving = true;
		leftCCWassign();
		moveForward = -90;
	}
	void rotateCenterCW() {
		actions = actions + "b";
		isMoving = true;
		centerCWassign();
		moveForward = 90;
	}
	void rotateCenterCCW() {
		actions = actions + "B";
		isMoving = true;
		centerCCWassign();
		moveForward = -90;
	}
	void rotateRightCW() {
		actions = actions + "c";
		isMoving = true;
		rightCWassign();
		moveForward = 90;
	}
	void rotateRightCCW() {
		actions = actions + "C";
		isMoving = true;
		rightCCWassign();
		moveForward = -90;
	}
	void rotateFaceCW() {
		actions = actions + "d";
		isMoving = true;
		faceCWassign();
		moveFace = 90;
	}
	void rotateFaceCCW() {
		actions = actions + "D";
		isMoving = true;
		faceCCWassign();
		moveFace = -90;
	}
	/// <summary>
	/// Back turns record no code in actions. Solve2 and moveCornerUp call them.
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
	/// Makes one decision per idle frame. Steps 1-22 orient the cube and bring four edges named RW,
	/// BR, RY and GR to slot 18 with SP18U reading Red, turning all three layers a quarter between
	/// them. Steps 23-35 do the same for four corners at slot 19. Steps 36-42 realign the middle
	/// layer and half-turn the three vertical slices. Steps 43-58 insert four edges via moveSide.
	/// Steps 59-66 work on the layer probed by the SP..U spheres until every check passes, and step
	/// 67 ends the solve.
	/// </summary>
	void Solve2() {
			if(!isMoving) {
				if(solutionStep < 43) {
					if(solutionStep == 1) {
						// Step 1 turns the whole cube until slot 15 holds the piece named R. These
						// whole-cube turns change the slot fields through the assign methods but
						// append nothing to actions.
						if(!cube15.transform.name.Equals("R")) {
							if(cube15.transform.name.Equals("O")) {
								if(cube12.transform.name.Equals("OY")|| cube18.transform.name.Equals("OY")) {
									isMoving = true;
									rotHelperY = 90;
									topCCWassign();
									middleCCWassign();
									bottomCCWassign();
								} else {
									isMoving = true;
									rotHelperX = -90;
									leftCWassign();
									centerCWassign();
									rightCWassign();
								}
							} else if (cube22.transform.name.Equals("R")) {
								isMoving = true;
								rotHelperX = -90;
								leftCWassign();
								centerCWassign();
								rightCWassign();
							} else if(cube28.transform.name.Equals("R")) {
								isMoving = true;
								rotHelperX = 90;
								leftCCWassign();
								centerCCWassign();
								rightCCWassign();
							}else {
								isMoving = true;
								rotHelperY = -90;
								topCWassign();
								middleCWassign();
								bottomCWassign();
							}
						} else {
							// With R in place, the whole cube turns about the vertical axis until
							// the y component of that piece's world rotation quaternion is below
							// 0.1 in magnitude.
							if(Mathf.Abs(cube15.transform.rotation.y) >= 0.1f) {
								isMoving = true;
								rotHelperY = 90;
								topCCWassign();
								middleCCWassign();
								bottomCCWassign();
							} else {
								solutionStep++;
							}
						}
					} else if (solutionStep == 2) {
							solutionStep++;
					} else if(solutionStep == 3) {
						// Step 3 issues single turns, one per frame, to carry RW toward slot 18.
						// The first listed slot that holds it picks the turn, and pieces needing
						// two turns pass through a listed slot on the next frame.
						if(!cube18.transform.name.Equals("RW")) {
							if(cube12.transform.name.Equals("RW")) {
								rotateBackCCW();
							} else if(cube27.transform.name.Equals("RW")) {
								rotateFaceCW();
							} else if(cube21.transform.name.Equals("RW")) {
								rotateMiddleCCW();
							} else if(cube23.transform.name.Equals("RW")) {
								rotateMiddleCW();
							} else if(cube29.transform.name.Equals("RW")) {
								rotateFaceCCW();
							} else if(cube38.transform.name.Equals("RW")) {
								rotateFaceCW();
							} else if(cube34.transform.name.Equals("RW")) {
								rotateBottomCCW();
							} else if(cube36.transform.name.Equals("RW")) {
								rotateBottomCW();
							} else if(cube32.transform.name.Equals("RW")) {
								rotateBottomCW();
							} else if(cube14.transform.name.Equals("RW")) {
								rotateLeftCW();
							} else if(cube16.transform.name.Equals("RW")) {
								rotateRightCCW();
							}
						} else {
							solutionStep++;
						}
					}
					else if(solutionStep == 4) {
						// The sequencer runs before the colour check, so a flip already in
						// progress continues. Only when it has ended (-1) is SP18U read again,
						// restarting the four-move flip until it reads Red.
						rotateTopPiece();
						if(!getColor(SP18U).Equals("Red") && action2RotateCount == -1) {
							action2RotateCount = 0;
						} else if(action2RotateCount == -1) {
							solutionStep++;
							action2RotateCount = -1;
						}
					} else if(solutionStep == 5) {
						solutionStep++;
					} else if(solutionStep == 6) {
						// Steps 6-8 turn top, middle and bottom CCW, a recorded whole-cube quarter
						// turn, which moves the placed edge from slot 18 to slot 16.
						solutionStep++;
						rotateTopCCW();
					} else if(solutionStep == 7) {
						solutionStep++;
						rotateMiddleCCW();
					} else if(solutionStep == 8) {
						solutionStep++;
						rotateBottomCCW();
					} else if(solutionStep == 9) {
						// Slot 16 is left out because RW now sits there.
						if(!cube18.transform.name.Equals("BR")) {
							if(cube12.transform.name.Equals("BR")) {
								rotateBackCCW();
							} else if(cube27.transform.name.Equals("BR")) {
								rotateFaceCW();
							} else if(cube21.transform.name.Equals("BR")) {
								rotateMiddleCCW();
							} else if(cube23.transform.name.Equals("BR")) {
								rotateMiddleCW();
							} else if(cube29.transform.name.Equals("BR")) {
								rotateFaceCCW();
							} else if(cube38.transform.name.Equals("BR")) {
								rotateFaceCW();
							} else if(cube34.transform.name.Equals("BR")) {
								rotateBottomCCW();
							} else if(cube36.transform.name.Equals("BR")) {
								rotateBottomCW();
							} else if(cube32.transform.name.Equals("BR")) {
								rotateBottomCW();
							} else if(cube14.transform.name.Equals("BR")) {
								rotateLeftCW();
							}
						} else {
							solutionStep++;
						}
					}
					else if(solutionStep == 10) {
						rotateTopPiece();
						if(!getColor(SP18U).Equals("Red") && action2RotateCount == -1) {
							action2RotateCount = 0;
						} else if(action2RotateCount == -1) {
							solutionStep++;
							action2RotateCount = -1;
						}
					} else if(solutionStep == 11) {
						solutionStep++;
					} else if(solutionStep == 12) {
						solutionStep++;
						rotateTopCCW();
					} else if(solutionStep == 13) {
						solutionStep++;
						rotateMiddleCCW();
					} else if(solutionStep == 14) {
						solutionStep++;
						rotateBottomCCW();
					} else if(solutionStep == 15) {
						// After the second quarter turn RW sits in slot 12 and BR in slot 16, so
						// neither slot is searched.
						if(!cube18.transform.name.Equals("RY")) {
							if(cube27.transform.name.Equals("RY")) {
								rotateFaceCW();
							} else if(cube21.transform.name.Equals("RY")) {
								rotateMiddleCCW();
							} else if(cube23.transform.name.Equals("RY")) {
								rotateMiddleCW();
							} else if(cube29.transform.name.Equals("RY")) {
								rotateFaceCCW();
							} else if(cube38.transform.name.Equals("RY")) {
								rotateFaceCW();
							} else if(cube34.transform.name.Equals("RY")) {
								rotateBottomCCW();
							} else if(cube36.transform.name.Equals("RY")) {
								rotateBottomCW();
							} else if(cube32.transform.name.Equals("RY")) {
								rotateBottomCW();
							} else if(cube14.transform.name.Equals("RY")) {
								rotateLeftCW();
							}
						} else {
							solutionStep++;
						}
					}
					else if(solutionStep == 16) {
						rotateTopPiece();
						if(!getColor(SP18U).Equals("Red") && action2RotateCount == -1) {
							action2RotateCount = 0;
						} else if(action2RotateCount == -1) {
							solutionStep++;
							action2RotateCount = -1;
						}
					} else if(solutionStep == 17) {
						solutionStep++;
					} else if(solutionStep == 18) {
						solutionStep++;
						rotateTopCCW();
					} else if(solutionStep == 19) {
						solutionStep++;
						rotateMiddleCCW();
					} else if(solutionStep == 20) {
						solutionStep++;
						rotateBottomCCW();
					} else if(solutionStep == 21) {
						// Slots 12, 14 and 16 now hold the three placed edges and are not
						// searched.
						if(!cube18.transform.name.Equals("GR")) {
							if(cube27.transform.name.Equals("GR")) {
								rotateFaceCW();
							} else if(cube21.transform.name.Equals("GR")) {
								rotateMiddleCCW();
							} else if(cube23.transform.name.Equals("GR")) {
								rotateMiddleCW();
							} else if(cube29.transform.name.Equals("GR")) {
								rotateFaceCCW();
							} else if(cube38.transform.name.Equals("GR")) {
								rotateFaceCW();
							} else if(cube34.transform.name.Equals("GR")) {
								rotateBottomCCW();
							} else if(cube36.transform.name.Equals("GR")) {
								rotateBottomCW();
							} else if(cube32.transform.name.Equals("GR")) {
								rotateBottomCW();
							}
						} else {
							solutionStep++;
						}
					}
					else if(solutionStep == 22) {
						rotateTopPiece();
						if(!getColor(SP18U).Equals("Red") && action2RotateCount == -1) {
							action2RotateCount = 0;
						} else if(action2RotateCount == -1) {
							solutionStep++;
							action2RotateCount = -1;
						}
					}
					else if(solutionStep == 23) {
						// Steps 23-35 place the four corners at slot 19 through moveCornerUp, with
						// the same three-layer quarter turn between them.
						moveCornerUp("GRY");
					
					} else if(solutionStep == 24) {
						solutionStep++;
						rotateTopCCW();
					} else if(solutionStep == 25) {
						solutionStep++;
						rotateMiddleCCW();
					} else if(solutionStep == 26) {
						solutionStep++;
						rotateBottomCCW();
					} else if(solutionStep == 27) {
						moveCornerUp("GRW");
						
					} else if(solutionStep == 28) {
						solutionStep++;
						rotateTopCCW();
					} else if(solutionStep == 29) {
						solutionStep++;
						rotateMiddleCCW();
					} else if(solutionStep == 30) {
						solutionStep++;
						rotateBottomCCW();
					} else if(solutionStep == 31) {
						moveCornerUp("BRW");
					} else if(solutionStep == 32) {
						solutionStep++;
						rotateTopCCW();
					} else if(solutionStep == 33) {
						solutionStep++;
						rotateMiddleCCW();
					} else if(solutionStep == 34) {
						solutionStep++;
						rotateBottomCCW();
					} else if(solutionStep == 35) {
						moveCornerUp("BRY");
					} else if(solutionStep == 36) {
						// Step 36 turns the middle layer until the face center in slot 28 is named
						// Y. Steps 37-42 then give the left, center and right slices two quarter
						// turns each.
						returnMiddleRow("Y");
					} else if(solutionStep == 37) {
						solutionStep++;
						rotateLeftCCW();
					} else if(solutionStep == 38) {
						solutionStep++;
						rotateLeftCCW();
					} else if(solutionStep == 39) {
						solutionStep++;
						rotateCenterCW();
					} else if(solutionStep == 40) {
						solutionStep++;
						rotateCenterCW();
					} else if(solutionStep == 41) {
						solutionStep++;
						rotateRightCCW();
					} else if(solutionStep == 42) {
						solutionStep++;
						rotateRightCCW();
					}
				}
					else if(solutionStep == 43) {
						// Steps 43-58 run moveSide for one edge, then three steps that turn the
						// top, bottom and middle layers CW unless the face center matches the next
						// colour letter.
						moveSide("BW");
					} else if(solutionStep == 44) {
						// cube28 changes only with the middle turn, which comes last, so the three
						// steps either all turn or none does and the layers stay aligned.
						if(!cube28.transform.name.Equals("B")) {
							rotateTopCW();
						}
						solutionStep++;
					} else if(solutionStep == 45) {
						if(!cube28.transform.name.Equals("B")) {
							rotateBottomCW();
						}
						solutionStep++;
					} else if(solutionStep == 46) {
						if(!cube28.transform.name.Equals("B")) {
							rotateMiddleCW();
						}
						solutionStep++;
					} else if(solutionStep == 47) {
						moveSide("BY");
					} else if(solutionStep == 48) {
						if(!cube28.transform.name.Equals("Y")) {
							rotateTopCW();
						}
						solutionStep++;
					}else if(solutionStep == 49) {
						if(!cube28.transform.name.Equals("Y")) {
							rotateBottomCW();
						}
						solutionStep++;
					}else if(solutionStep == 50) {
						if(!cube28.transform.name.Equals("Y")) {
							rotateMiddleCW();
						}
						solutionStep++;
					}else if(solutionStep == 51) {
						moveSide("GY");
					} else if(solutionStep == 52) {
						if(!cube28.transform.name.Equals("G")) {
							rotateTopCW();
						}
						solutionStep++;
					}else if(solutionStep == 53) {
						if(!cube28.transform.name.Equals("G")) {
							rotateBottomCW();
						}
						solutionStep++;
					}else if(solutionStep == 54) {
						if(!cube28.transform.name.Equals("G")) {
							rotateMiddleCW();
						}
						solutionStep++;
					}else if(solutionStep == 55) {
						moveSide("GW");
					} else if(solutionStep == 56) {
						if(!cube28.transform.name.Equals("W")) {
							rotateTopCW();
						}
						solutionStep++;
					}else if(solutionStep == 57) {
						if(!cube28.transform.name.Equals("W")) {
							rotateBottomCW();
						}
						solutionStep++;
					}else if(solutionStep == 58) {
						if(!cube28.transform.name.Equals("W")) {
							rotateMiddleCW();
						}
						solutionStep++;
					} else if(solutionStep == 59) {
						// SP12U and SP18U lie across the layer, and SP14U and SP16U lie side to
						// side. Start 6 plays crossAux's six moves once. Start 0 has no gap at 6,
						// so it plays all twelve moves.
						if(action2RotateCount == -1) {
							if(getColor(SP12U).Equals("Orange") 
							   && getColor(SP14U).Equals("Orange") 
							   && getColor(SP18U).Equals("Orange") 
							   && getColor(SP16U).Equals("Orange")) { //cube already matched up 
							   	
								solutionStep++;
							} else 
								if(getColor(SP12U).Equals("Orange") 
									&& getColor(SP18U).Equals("Orange")) { //cube in line
								rotateTopCW();
							} else if(getColor(SP14U).Equals("Orange") 
								&& getColor(SP16U).Equals("Orange")) {
								action2RotateCount = 6;
							} else if(getColor(SP12U).Equals("Orange") 
								&& getColor(SP14U).Equals("Orange")) {
								action2RotateCount = 0;
							
							} else if(getColor(SP12U).Equals("Orange") 
								&& getColor(SP16U).Equals("Orange")) {
								rotateTopCCW();
								
							} else if(getColor(SP16U).Equals("Orange") 
								&& getColor(SP18U).Equals("Orange")) {
								rotateTopCW();
								
							} else if(getColor(SP14U).Equals("Orange") 
								&& getColor(SP18U).Equals("Orange")) {
								rotateTopCW();
							} else {
								action2RotateCount = 6;
							}
						}
						crossAux();
					}
					else if(solutionStep == 60) {
						// Step 60 turns the top layer until the edge named OW reaches slot 18.
						if(cube18.transform.name.Equals("OW")) {
							solutionStep++;
						} else {
							rotateTopCW();
						}
					} else if(solutionStep == 61) {
						// The crossAux2 start index picks the routine's length: 0 plays 9 moves,
						// 10 plays 15 and 26 plays 21, each ending at the next gap.
						if(action2RotateCount == -1) {
							if(!cube18.transform.name.Equals("OW")) {
								rotateTopCW();
							} else if(cube12.transform.name.Equals("OY") && cube18.transform.name.Equals("OW") && cube14.transform.name.Equals("GO") && cube16.transform.name.Equals("BO")) {
								solutionStep++;
							} else if(cube18.transform.name.Equals("OW") && cube12.transform.name.Equals("OY")) {
								action2RotateCount = 0;
							} else if(cube16.transform.name.Equals("BO")) {
								action2RotateCount = 10;
							} else if(cube14.transform.name.Equals("GO")) {
								action2RotateCount = 26;
							} else {
								action2RotateCount = 0;
							}
						}
						crossAux2();
					}
					else if(solutionStep == 62) {
						// Start 27 plays a three-layer quarter turn. Start 6 plays eight moves, 3
						// adds one quarter turn before them, 0 adds two, and 15 adds a reverse
						// quarter turn, each ending at case 14 or 26.
						if(action2RotateCount == -1) {
							if(!cube18.transform.name.Equals("OW")) {
								action2RotateCount = 27;
							} else if(cube11.transform.name.Equals("GOY") && cube13.transform.name.Equals("BOY") && cube17.transform.name.Equals("GOW") && cube19.transform.name.Equals("BOW")) {
								solutionStep++;
							} else if(cube19.transform.name.Equals("BOW")) {
								action2RotateCount = 6;
							} else if(cube13.transform.name.Equals("BOY")) {
								action2RotateCount = 3;
							} else if(cube11.transform.name.Equals("GOY")) {
								action2RotateCount = 0;
							} else if(cube17.transform.name.Equals("GOW")) {
								action2RotateCount = 15;
							} else {
								action2RotateCount = 6;
							}
						}
						fourCornerMatchup();
					}else if(solutionStep == 63) {
						// Steps 63-66 each repeat finalAux's four turns until SP19U reads Orange,
						// then turn the top layer CCW to bring the next corner to slot 19.
						if(action2RotateCount == -1) {
							if(getColor(SP19U).Equals("Orange")) { 
								solutionStep++;
								rotateTopCCW();
							} else {
								action2RotateCount = 0;
							}
						}
						finalAux();
					} else if(solutionStep == 64) {
						if(action2RotateCount == -1) {
							if(getColor(SP19U).Equals("Orange")) { 
								solutionStep++;
								rotateTopCCW();
							} else {
								action2RotateCount = 0;
							}
						}
						finalAux();
					} else if(solutionStep == 65) {
						if(action2RotateCount == -1) {
							if(getColor(SP19U).Equals("Orange")) { 
								solutionStep++;
								rotateTopCCW();
							} else {
								action2RotateCount = 0;
							}
						}
						finalAux();
					} else if(solutionStep == 66) {
						if(action2RotateCount == -1) {
							if(getColor(SP19U).Equals("Orange")) { 
								solutionStep++;
								rotateTopCCW();
							} else {
								action2RotateCount = 0;
							}
						}
						finalAux();
					}
					else {
						// Step 67 discards the recorded history and stops the solver. solutionStep
						// stays at 67, which hides the progress bar.
						actions = string.Empty;
						solve2 = false;	
					}
			}
	}
	/// <summary>
	/// Table of scripted moves for step 62: cases 0-2 and 3-5 are layer quarter turns, 6-13 an
	/// eight-move corner routine, 15-17 a reverse quarter turn, 18-25 the same eight moves, and
	/// 27-29 a lone quarter turn.
	/// </summary>
	void fourCornerMatchup() {
		switch(action2RotateCount) {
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
		if(action2RotateCount != -1) {
			action2RotateCount++;
		}
	}
	/// <summary>
	/// Four moves (right CW, bottom CW, right CCW, bottom CCW) from start 0, with case 4 ending the
	/// sequence.
	/// </summary>
	void finalAux() {
		switch(action2RotateCount) {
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
		if(action2RotateCount != -1) {
			action2RotateCount++;
		}
	}
	/// <summary>
	/// Table for step 61. The gaps at 9, 25 and 47 end the three routines started at 0, 10 and 26.
	/// </summary>
	void crossAux2() {
		switch(action2RotateCount) {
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
		if(action2RotateCount != -1) {
			action2RotateCount++;
		}
	}
	/// <summary>
	/// Twelve contiguous moves, with the same six-move routine twice. Where it starts decides
	/// whether one or two copies play.
	/// </summary>
	void crossAux() {
		switch(action2RotateCount) {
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
		if(action2RotateCount != -1) {
			action2RotateCount++;
		}
	}
	/// <summary>
	/// Reads a sticker colour as the name of the renderer object a ray from the probe hits. A probe
	/// name containing U casts down, L casts right, R casts left and anything else casts back. The
	/// name is checked in that order, so a name containing U and R casts down.
	/// </summary>
	string getColor(GameObject sphere) {
		string colorString = string.Empty;
		RaycastHit hitcolor;
		hitcolor = new RaycastHit();
		Vector3 pos = sphere.transform.position;
		Vector3 dir;
		string s = sphere.transform.name;
		if(s.Contains("U")) {
			dir = Vector3.down;
		} else if (s.Contains("L")) {
			dir = Vector3.right;
		} else if (s.Contains("R")) {
			dir = Vector3.left;
		} else {
			dir = Vector3.back;
		}
		// Mask -2 has every bit set but bit 0, so the ray ignores layer 0, the only layer the
		// click raycasts test. It reaches 1 unit, and the method returns empty if nothing is hit.
		if(Physics.Raycast(pos, dir, out hitcolor, 1.0f, -2)) {
			colorString = hitcolor.collider.renderer.name;
		}
		return colorString;
	}
	/// <summary>
	/// Inserts the named edge for steps 43-58. When no sequence is running, it picks a MoveSideLR
	/// start from the slot holding the edge, compares probe colours by first character against the
	/// face center's name c, then always calls MoveSideLR so a running sequence keeps going.
	/// </summary>
	void moveSide(string cube) {
		string c = cube28.transform.name;
		if(action2RotateCount == -1) {
			if(cube27.transform.name.Equals(cube)) {
				// At slot 27 the edge counts as done only after the slot-18 path has set LR to
				// 'L'. Otherwise the eleven-to-eighteen insertion runs.
				if(LR == 'L' && getColor(SP27L)[0] != c[0]) {
					solutionStep++;
					LR = 'R';
					Debug.Log("Step " + solutionStep);
				} else {
					action2RotateCount = 11;
				}
			} else if(cube29.transform.name.Equals(cube)) {
				if(getColor(SP29R)[0] != c[0]) {
					solutionStep++;
					LR = 'R';
					Debug.Log("Step " + solutionStep);
				} else {
					action2RotateCount = 0;
				}
			} else if(cube18.transform.name.Equals(cube)) {
				// If SP18U's colour shares its first letter with the face center, start 9 turns
				// the middle and bottom layers before the left insertion. Otherwise start 0 plays
				// the right insertion.
				if(getColor(SP18U)[0] == c[0]) {
					c = string.Empty + getColor(SP29R)[0];
					action2RotateCount = 9;	
				} else {
					action2RotateCount = 0;
				}
			} else if(cube14.transform.name.Equals(cube)) {
				// One top CCW takes slot 14 to 18. A top CW takes 16 to 18, and 12 to 16, from
				// where the next frame finishes the move.
				if(action2RotateCount == -1) {
					rotateTopCCW();	
				}
			} else if(cube12.transform.name.Equals(cube) 
						||cube16.transform.name.Equals(cube)) {
				if(action2RotateCount == -1) {
					rotateTopCW();	
				}
			} else if(cube21.transform.name.Equals(cube)) {
				if(action2RotateCount == -1) {
					action2RotateCount = 20;	
				}
			} else if(cube23.transform.name.Equals(cube)) {
				if(action2RotateCount == -1) {
					action2RotateCount = 35;	
				}
			}
		}
		MoveSideLR();
		
	}
	/// <summary>
	/// Sub-sequences: 0-7 right insertion, 9-18 middle and bottom turns plus the left insertion,
	/// 11-18 the left insertion, 20-33 and 35-48 routines for slots 21 and 23.
	/// </summary>
	void MoveSideLR() {
		switch(action2RotateCount) {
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
		case 9:
			rotateMiddleCW();
			// Records that the left insertion was reached through slot 18, which is what lets the
			// slot-27 check finish the edge.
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
		if(action2RotateCount != -1) {
			action2RotateCount++;
		}
	}
	/// <summary>
	/// Brings the named corner to slot 19 with SP19U reading Red. Every branch requires
	/// action2RotateCount to be -1, so a running sequence simply continues through the switch
	/// below.
	/// </summary>
	void moveCornerUp(string cube) {
		if(!cube19.transform.name.Equals(cube) && action2RotateCount == -1) {
			if(cube39.transform.name.Equals(cube) && action2RotateCount == -1) {
					action2RotateCount = 12;
			} else if(cube37.transform.name.Equals(cube) && action2RotateCount == -1) {
					// Bottom CCW takes slot 37 to 39, and bottom CW takes 33 to 39. Bottom CW
					// takes 31 to 33, and the next frame finishes the move.
					rotateBottomCCW();
			} else if(cube33.transform.name.Equals(cube) && action2RotateCount == -1) {
					rotateBottomCW();
			} else if(cube31.transform.name.Equals(cube) && action2RotateCount == -1) {
					rotateBottomCW();
			} else if(cube17.transform.name.Equals(cube) && action2RotateCount == -1) {
					action2RotateCount = 0;
			} else if(cube11.transform.name.Equals(cube) && action2RotateCount == -1) {
					action2RotateCount = 4;
			} else if(cube13.transform.name.Equals(cube) && action2RotateCount == -1) {
					action2RotateCount = 8;
			}
		} else if(!getColor(SP19U).Equals("Red") && action2RotateCount == -1) {
			action2RotateCount = 12;
		} else if(action2RotateCount == -1) {
			solutionStep++;
			action2RotateCount = -1;
			Debug.Log("Step " + solutionStep);
		}
		// Start 0 lifts a corner from slot 17, 4 from slot 11 and 8 from slot 13 in three moves
		// each. Start 12 plays right CW, bottom CW, right CCW, bottom CCW, which also re-twists a
		// corner already in slot 19.
		switch(action2RotateCount) {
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
		if(action2RotateCount != -1) {
			action2RotateCount++;
		}
	}
	/// <summary>
	/// Four-move edge flip started at 0 by steps 4, 10, 16 and 22, ending at case 4.
	/// </summary>
	void rotateTopPiece() {
		switch(action2RotateCount) {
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
		if(action2RotateCount != -1) {
			action2RotateCount++;
		}
	}
	/// <summary>
	/// Turns the middle layer CW once per idle frame until slot 28 holds the piece named cube, then
	/// advances the solver.
	/// </summary>
	void returnMiddleRow(string cube) {
		if(!cube28.transform.name.Equals(cube)) {
			rotateMiddleCW();
		} else {
			solutionStep++;
			Debug.Log("Step " + solutionStep);
		}
	}
	/// <summary>
	/// Handles input that does not depend on the pressed piece: Escape, two-finger swipes, the
	/// ShuffleCube and SolveCube buttons, and the A/D/W/S keys. Update calls it only while idle.
	/// </summary>
	void getRotationInput() {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Application.Quit();
		}
		// A swipe is judged when either finger ends, from the first finger's movement since either
		// finger began.
		if(Input.touchCount == 2) {
			if(Input.touches[0].phase == TouchPhase.Began 
			   || Input.touches[1].phase == TouchPhase.Began) {
				initPos1 = Input.touches[0].position;
				initPos2 = Input.touches[1].position;
			} else if(Input.touches[0].phase == TouchPhase.Ended
				|| Input.touches[1].phase == TouchPhase.Ended) {
				finalPos1 = Input.touches[0].position;
				finalPos2 = Input.touches[1].position;
				if(Mathf.Abs(finalPos1.x - initPos1.x) > Mathf.Abs(finalPos1.y - initPos1.y)) {
					if(finalPos1.x > initPos1.x) {
						// Whole-cube turns record the three equivalent layer codes, here top,
						// middle and bottom CCW, so undo replays them as three layer turns.
						actions = actions + "680";
						isMoving = true;
						rotHelperY = 90;
						topCCWassign();
						middleCCWassign();
						bottomCCWassign();
					} else {
						actions = actions + "579";		
						isMoving = true;
						rotHelperY = -90;
						topCWassign();
						middleCWassign();
						bottomCWassign();
					}
				} else {
					if(finalPos1.y > initPos1.y) {
						//leftCCW rightCCW centerCCW
						actions = actions + "ABC";
						isMoving = true;
						rotHelperX = 90;
						leftCCWassign();
						centerCCWassign();
						rightCCWassign();
					} else {
						//leftCW rightCW centerCW
						actions = actions + "abc";
						isMoving = true;
						rotHelperX = -90;
						leftCWassign();
						centerCWassign();
						rightCWassign();
					}
				}
			}
		}
		if(Input.GetMouseButtonDown(0)) {
			RaycastHit hit;
			bool result = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity, 1);
			string item = string.Empty;
			if(result) {
				startMousePos = Input.mousePosition;
				item = hit.transform.gameObject.name;
			}
			// ShuffleCube starts a 40-turn shuffle. SolveCube restarts the solver at step 1
			// regardless of any step in progress.
			if(item.Equals("ShuffleCube")) {
				isShuffling = true;
				shuffleCount = 0;
			} else if(item.Equals("SolveCube")) {
				solve2 = true;
				solutionStep = 1;
				Debug.Log("Step " + solutionStep);
			}
		}
		// Each branch sets isMoving, so the separate S check below cannot start a second turn in
		// the same frame.
		if(Input.GetKeyDown(KeyCode.A) && !isMoving) {
				actions = actions + "680";
				isMoving = true;
				rotHelperY = 90;
				topCCWassign();
				middleCCWassign();
				bottomCCWassign();
		} else if(Input.GetKeyDown(KeyCode.D) && !isMoving) {
				actions = actions + "579";
				isMoving = true;
				rotHelperY = -90;
				topCWassign();
				middleCWassign();
				bottomCWassign();
		} else if(Input.GetKeyDown(KeyCode.W) && !isMoving) {
				actions = actions + "abc";
				isMoving = true;
				rotHelperX = -90;
				leftCWassign();
				centerCWassign();
				rightCWassign();
		}
		//leftCCW rightCCW centerCCW
		if(Input.GetKeyDown(KeyCode.S) && !isMoving) {
				actions = actions + "ABC";
				isMoving = true;
				rotHelperX = 90;
				leftCCWassign();
				centerCCWassign();
				rightCCWassign();
		}
	}
	/// <summary>
	/// Turns the nine slice objects 5 degrees about world up through the world origin, not through
	/// the slice's own center.
	/// </summary>
	void yaxisCW() {
		for(int i = 0; i < 9; i++) {
			cubesToMove[i].transform.RotateAround(new Vector3(0, 0, 0), Vector3.up, 5);
		}
		moveLeft = moveLeft - 5;
	}
	
	void yaxisCCW() {
		for(int i = 0; i < 9; i++) {
			cubesToMove[i].transform.RotateAround(new Vector3(0, 0, 0), Vector3.up, -5);	
		}
		moveLeft = moveLeft + 5;
	}
	
	
	/// <summary>
	/// Unlike the other helpers, this one pivots on the current position of cubesToMove[4], the
	/// slice's center piece.
	/// </summary>
	void xAxisCW() {
		for(int i = 0; i < 9; i++) {
				cubesToMove[i].transform.RotateAround(cubesToMove[4].transform.position, 
				                                      Vector3.right, 5);
			
		} 
		moveForward = moveForward + 5;
	}
	
	void xAxisCCW() {
		for(int i = 0; i < 9; i++) {
			cubesToMove[i].transform.RotateAround(new Vector3(0, 0, 0), Vector3.right, -5);
		}
		moveForward = moveForward - 5;
	}
	void zAxisCW() {
		for(int i = 0; i < 9; i++) {
			cubesToMove[i].transform.RotateAround(new Vector3(0, 0, 0), Vector3.forward, 5);
		}
		moveFace = moveFace + 5;
	}
	
	void zAxisCCW() {
		for(int i = 0; i < 9; i++) {
			cubesToMove[i].transform.RotateAround(new Vector3(0, 0, 0), Vector3.forward, -5);
		}
		moveFace = moveFace - 5;
	}
	/// <summary>
	/// Restores only positions. Rotations accumulate from the RotateAround calls, and step 1 of the
	/// solver reads them.
	/// </summary>
	void fixPositions() {
		cube11.transform.position = pos11; cube12.transform.position = pos12; cube13.transform.position = pos13;
		cube14.transform.position = pos14; cube15.transform.position = pos15; cube16.transform.position = pos16;
		cube17.transform.position = pos17; cube18.transform.position = pos18; cube19.transform.position = pos19;
		cube21.transform.position = pos21; cube22.transform.position = pos22; cube23.transform.position = pos23;
		cube24.transform.position = pos24; cube25.transform.position = pos25; cube26.transform.position = pos26;
		cube27.transform.position = pos27; cube28.transform.position = pos28; cube29.transform.position = pos29;
		cube31.transform.position = pos31; cube32.transform.position = pos32; cube33.transform.position = pos33;
		cube34.transform.position = pos34; cube35.transform.position = pos35; cube36.transform.position = pos36;
		cube37.transform.position = pos37; cube38.transform.position = pos38; cube39.transform.position = pos39;
	}
	/// <summary>
	/// Cycles the slot fields one quarter: slot 11 takes the object from 17, 17 from 19, 19 from 13
	/// and 13 the old 11, and the edges cycle the same way. cubesToMove collects the objects now in
	/// these slots, with the unmoved center 15 at index 4.
	/// </summary>
	void topCWassign() {
		cubesToMove = new GameObject[9];
		tempCube = cube11; cubesToMove[0] = cube11 = cube17; cubesToMove[1] = cube17 = cube19;
		cubesToMove[2] = cube19 = cube13; cubesToMove[3] = cube13 = tempCube; cubesToMove[4] = cube15;
		tempCube = cube12; cubesToMove[5] = cube12 = cube14; cubesToMove[6] = cube14 = cube18;
		cubesToMove[7] = cube18 = cube16; cubesToMove[8] = cube16 = tempCube;
	}
	void middleCWassign() {
		cubesToMove = new GameObject[9];
		tempCube = cube21; cubesToMove[0] = cube21 = cube27; cubesToMove[1] = cube27 = cube29;
		cubesToMove[2] = cube29 = cube23; cubesToMove[3] = cube23 = tempCube; cubesToMove[4] = cube25;
		tempCube = cube22; cubesToMove[5] = cube22 = cube24; cubesToMove[6] = cube24 = cube28;
		cubesToMove[7] = cube28 = cube26; cubesToMove[8] = cube26 = tempCube;
	}
	void bottomCWassign() {
		cubesToMove = new GameObject[9];
		tempCube = cube31; cubesToMove[0] = cube31 = cube37; cubesToMove[1] = cube37 = cube39;
		cubesToMove[2] = cube39 = cube33; cubesToMove[3] = cube33 = tempCube; cubesToMove[4] = cube35;
		tempCube = cube32; cubesToMove[5] = cube32 = cube34; cubesToMove[6] = cube34 = cube38;
		cubesToMove[7] = cube38 = cube36; cubesToMove[8] = cube36 = tempCube;
	}
	void topCCWassign() {
		cubesToMove = new GameObject[9];
		tempCube = cube11; cubesToMove[0] = cube11 = cube13; cubesToMove[1] = cube13 = cube19;
		cubesToMove[2] = cube19 = cube17; cubesToMove[3] = cube17 = tempCube; cubesToMove[4] = cube15;
		tempCube = cube12; cubesToMove[5] = cube12 = cube16; cubesToMove[6] = cube16 = cube18;
		cubesToMove[7] = cube18 = cube14; cubesToMove[8] = cube14 = tempCube;
	}
	void middleCCWassign() {
		cubesToMove = new GameObject[9];
		tempCube = cube21; cubesToMove[0] = cube21 = cube23; cubesToMove[1] = cube23 = cube29;
		cubesToMove[2] = cube29 = cube27; cubesToMove[3] = cube27 = tempCube; cubesToMove[4] = cube25;
		tempCube = cube22; cubesToMove[5] = cube22 = cube26; cubesToMove[6] = cube26 = cube28;
		cubesToMove[7] = cube28 = cube24; cubesToMove[8] = cube24 = tempCube;
	}
	void bottomCCWassign() {
		cubesToMove = new GameObject[9];
		tempCube = cube31; cubesToMove[0] = cube31 = cube33; cubesToMove[1] = cube33 = cube39;
		cubesToMove[2] = cube39 = cube37; cubesToMove[3] = cube37 = tempCube; cubesToMove[4] = cube35;
		tempCube = cube32; cubesToMove[5] = cube32 = cube36; cubesToMove[6] = cube36 = cube38;
		cubesToMove[7] = cube38 = cube34; cubesToMove[8] = cube34 = tempCube;
	}
	/// <summary>
	/// Corners 11, 31, 37 and 17 and edges 14, 21, 34 and 27 cycle. Center 24 is stored at index 4
	/// in the middle of the chain, after tempCube has been reloaded with cube14.
	/// </summary>
	void leftCWassign() {
		cubesToMove = new GameObject[9];
		tempCube = cube11; cubesToMove[0] = cube11 = cube31; cubesToMove[1] = cube31 = cube37;
		cubesToMove[2] = cube37 = cube17; cubesToMove[3] = cube17 = tempCube; tempCube = cube14;
		cubesToMove[4] = cube24; cubesToMove[5] = cube14 = cube21; cubesToMove[6] = cube21 = cube34;
		cubesToMove[7] = cube34 = cube27; cubesToMove[8] = cube27 = tempCube;	
	}
	void leftCCWassign() {
		cubesToMove = new GameObject[9];
		tempCube = cube11; cubesToMove[0] = cube11 = cube17; cubesToMove[1] = cube17 = cube37;
		cubesToMove[2] = cube37 = cube31; cubesToMove[3] = cube31 = tempCube; tempCube = cube14;
		cubesToMove[4] = cube24; cubesToMove[5] = cube14 = cube27; cubesToMove[6] = cube27 = cube34;
		cubesToMove[7] = cube34 = cube21; cubesToMove[8] = cube21 = tempCube;
	}
	void centerCWassign() {
		cubesToMove = new GameObject[9];
		tempCube = cube12; cubesToMove[0] = cube12 = cube32; cubesToMove[1] = cube32 = cube38;
		cubesToMove[2] = cube38 = cube18; cubesToMove[3] = cube18 = tempCube; tempCube = cube15;
		cubesToMove[4] = cube25; cubesToMove[5] = cube15 = cube22; cubesToMove[6] = cube22 = cube35;
		cubesToMove[7] = cube35 = cube28; cubesToMove[8] = cube28 = tempCube;	
	}
	void centerCCWassign() {
		cubesToMove = new GameObject[9];
		tempCube = cube12; cubesToMove[0] = cube12 = cube18; cubesToMove[1] = cube18 = cube38;
		cubesToMove[2] = cube38 = cube32; cubesToMove[3] = cube32 = tempCube; tempCube = cube15;
		cubesToMove[4] = cube25; cubesToMove[5] = cube15 = cube28; cubesToMove[6] = cube28 = cube35;
		cubesToMove[7] = cube35 = cube22; cubesToMove[8] = cube22 = tempCube;
	}
	void rightCWassign() {
		cubesToMove = new GameObject[9];
		tempCube = cube13; cubesToMove[0] = cube13 = cube33; cubesToMove[1] = cube33 = cube39;
		cubesToMove[2] = cube39 = cube19; cubesToMove[3] = cube19 = tempCube; tempCube = cube16;
		cubesToMove[4] = cube26; cubesToMove[5] = cube16 = cube23; cubesToMove[6] = cube23 = cube36;
		cubesToMove[7] = cube36 = cube29; cubesToMove[8] = cube29 = tempCube;
	}
	void rightCCWassign() {
		cubesToMove = new GameObject[9];
		tempCube = cube13; cubesToMove[0] = cube13 = cube19; cubesToMove[1] = cube19 = cube39;
		cubesToMove[2] = cube39 = cube33; cubesToMove[3] = cube33 = tempCube; tempCube = cube16;
		cubesToMove[4] = cube26; cubesToMove[5] = cube16 = cube29; cubesToMove[6] = cube29 = cube36;
		cubesToMove[7] = cube36 = cube23; cubesToMove[8] = cube23 = tempCube;
	}
	/// <summary>
	/// Face slice: corners 17, 37, 39 and 19 and edges 18, 27, 38 and 29 cycle around center 28.
	/// </summary>
	void faceCWassign() {
		cubesToMove = new GameObject[9];
		tempCube = cube17; cubesToMove[0] = cube17 = cube37; cubesToMove[1] = cube37 = cube39;
		cubesToMove[2] = cube39 = cube19; cubesToMove[3] = cube19 = tempCube; tempCube = cube18;
		cubesToMove[4] = cube28; cubesToMove[5] = cube18 = cube27; cubesToMove[6] = cube27 = cube38;
		cubesToMove[7] = cube38 = cube29; cubesToMove[8] = cube29 = tempCube;	
	}
	void faceCCWassign() {
		cubesToMove = new GameObject[9];
		tempCube = cube17; cubesToMove[0] = cube17 = cube19; cubesToMove[1] = cube19 = cube39;
		cubesToMove[2] = cube39 = cube37; cubesToMove[3] = cube37 = tempCube; tempCube = cube18;
		cubesToMove[4] = cube28; cubesToMove[5] = cube18 = cube29; cubesToMove[6] = cube29 = cube38;
		cubesToMove[7] = cube38 = cube27; cubesToMove[8] = cube27 = tempCube;
	}
	/// <summary>
	/// Back slice: edges 12, 23, 32 and 21 and corners 13, 33, 31 and 11 cycle around center 22.
	/// </summary>
	void backCCWassign() {
		cubesToMove = new GameObject[9];
		tempCube = cube12; cubesToMove[0] = cube12 = cube23; cubesToMove[1] = cube23 = cube32;
		cubesToMove[2] = cube32 = cube21; cubesToMove[3] = cube21 = tempCube; tempCube = cube13;
		cubesToMove[4] = cube22; cubesToMove[5] = cube13 = cube33; cubesToMove[6] = cube33 = cube31;
		cubesToMove[7] = cube31 = cube11; cubesToMove[8] = cube11 = tempCube;
	}
	void backCWassign() {
		cubesToMove = new GameObject[9];
		tempCube = cube12; cubesToMove[0] = cube12 = cube21; cubesToMove[1] = cube21 = cube32;
		cubesToMove[2] = cube32 = cube23; cubesToMove[3] = cube23 = tempCube; tempCube = cube13;
		cubesToMove[4] = cube22; cubesToMove[5] = cube13 = cube11; cubesToMove[6] = cube11 = cube31;
		cubesToMove[7] = cube31 = cube33; cubesToMove[8] = cube33 = tempCube;
	}
}
