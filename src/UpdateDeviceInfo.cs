/*
 * Updates a clock label every minute and a battery label and fill sprite every refreshTimes
 * seconds, using coroutines started on enable.
 */
using UnityEngine;
using System.Collections;
using System;
using Jalnetix;
/// <summary>
/// 更新设备信息
/// </summary>
public class UpdateDeviceInfo : MonoBehaviour {
	/// <summary>
	/// Label of time.当前时间
	/// </summary>
	public UILabel timelbl;
	/// <summary>
	/// Image of battery.电量
	/// </summary>
	public UISprite battery;

	public UILabel batterylbl;

	private int mBattery;

	public float refreshTimes = 300;

	void OnEnable(){
		if(timelbl)StartCoroutine("UpdateTimes");
		if(battery || batterylbl)	StartCoroutine("UpdateBattery");
	}

	IEnumerator UpdateTimes () {
		while(true){
			timelbl.text=DateTime.Now.ToString("HH:mm");
			yield return  new WaitForSeconds(60);
		}
	}

	IEnumerator UpdateBattery () {
		while(true){
			mBattery = PluginManager.Instance.getBatteryLevel();
			if(batterylbl){
				batterylbl.text = mBattery+"%";
			}
			// A reading of -1 leaves the fill unchanged while the label still shows it.
			if(battery && mBattery!=-1){
				// For example, a level of 75 fills 0.75.
				battery.fillAmount = mBattery/100f;
			}
			yield return  new WaitForSeconds(refreshTimes);
		}
	}
}
