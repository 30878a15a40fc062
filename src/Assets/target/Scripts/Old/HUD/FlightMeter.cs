/*
 * Shows the flight meter on a HUD bar and label. The bar always tracks
 * MainGame.instance.flightMeter. The label shows the remaining flight time while in flight mode
 * and a percentage otherwise.
 */
using System;
using UnityEngine;

public class FlightMeter : MonoBehaviour
{
	public LoadingBar progressBar;
	
	public UILabel progressLabel;
	
	private void Start()
	{
		MainGame.instance.FlightMeterUpdatedEvent += new Action(this.OnFlightMeterUpdated);
		// The first draw jumps straight to the value; later refreshes driven by
		// FlightMeterUpdatedEvent ease into it.
		this.Refresh(false);
	}
	
	private void OnFlightMeterUpdated()
	{
		this.Refresh(true);
	}
	
	public void Refresh(bool ease)
	{
		FlightMode flightMode = this.GetFlightMode();
		if (flightMode != null)
		{
			this.progressLabel.text = Utils.TimeUtils.GetTimeStringInMinutesOrSeconds(flightMode.GetTimeLeft(), Utils.TimeUnitStringFormat.Short);
		}
		else
		{
			// The meter value is multiplied by 100 and floored, so 0.736 gives "73 %".
			this.progressLabel.text = Mathf.FloorToInt(MainGame.instance.flightMeter * 100f) + " %";
		}
		this.progressBar.SetProgress(MainGame.instance.flightMeter, ease);
	}
	
	private FlightMode GetFlightMode()
	{
		if (MainGame.instance.IsInFlightMode())
		{
			return MainGame.instance.GetFlightMode();
		}
		return null;
	}
}
