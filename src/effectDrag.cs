/*
 * While enabled, a rightward mouse drag slides and fades a set of objects returned from the
 * HallMainPanel Lua module. Releasing the button, or ending the drag, puts them back at the local
 * positions recorded in OnEnable.
 */
using UnityEngine;
using LuaInterface;
using LuaFramework;

public class effectDrag : MonoBehaviour{
	private Vector3 startPos;
	private Vector3 endPos;
	private GameObject[] objs;
	private Vector3[] objsPos;
	private bool isMouseDown;
	Camera _camera;

	private bool isDrag;
	
	void Awake () {
		// When an NGUI drag on this object ends, Lua is told before the objects are restored.
		UIEventListener.Get (this.gameObject).onDragEnd=(go)=>{
			Util.CallMethod("HallMainPanel", "BackGamesGrade");
			Reset();
		};
	}
	
	void OnEnable () {
		_camera=GameObject.Find("Camera").GetComponent<Camera>();
		Input.multiTouchEnabled = false;
		
		// The first Lua return value must be a table of GameObjects, or the cast of each item
		// throws.
		object[] results=Util.CallMethod("HallMainPanel","ReturnPos");
		LuaTable table=results[0] as LuaTable;
		object[] items=table.ToArray();
		Debug.Log("##"+items.Length);
		objs=new GameObject[items.Length];
		for(int i=0;i<items.Length;i++){
			objs[i]=(GameObject)items[i];
		}
		objsPos=new Vector3[items.Length];
		for(int i=0;i<objs.Length;i++){
			objsPos[i]=objs[i].transform.localPosition;
		}
	}

	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			Vector3 mouseworldPos=_camera.ScreenToWorldPoint(Input.mousePosition);
			startPos=transform.InverseTransformPoint(mouseworldPos);
			isMouseDown=true;
		}
		if(Input.GetMouseButton(0)&&isMouseDown){
			Vector3 mouseworldPos=_camera.ScreenToWorldPoint(Input.mousePosition);
			endPos=transform.InverseTransformPoint(mouseworldPos);
			// Only a positive local x changes anything, so at 0.2 × Screen.width alpha becomes 0.8
			// and each object moves 20 units right.
			if(endPos.x-startPos.x>0)
			{
				for(int i=0;i<objs.Length;i++)
				{
					objs[i].GetComponent<UISprite>().alpha=1-endPos.x/Screen.width;
					objs[i].transform.localPosition=new Vector3(objsPos[i].x+endPos.x/Screen.width*100,objsPos[i].y,objsPos[i].z);
				}
			}
		}
		if(Input.GetMouseButtonUp(0))
		{
			isMouseDown=false;
			for(int i=0;i<objs.Length;i++){
				objs[i].GetComponent<UISprite>().alpha=1;
				objs[i].transform.localPosition=objsPos[i];
			}
		}
	}

	public void Reset(){
		for(int i=0;i<objs.Length;i++){
			objs[i].GetComponent<UISprite>().alpha=1;
			objs[i].transform.localPosition=objsPos[i];
		}
	}
}
