/*
 * Clears the cloud's weather when the state is entered, then waits until its own TimeOverChecker
 * (5 seconds) reports true, and at that point replaces itself on the cloud with a new
 * CloudActionState.
 */
namespace Callabex.Game.Map.Colud.State {
	
	public class CloudWaitState : CloudStateBase {
		
		static System.TimeSpan MAX_TIME = new System.TimeSpan(0, 0, 5);
		
		Ralbetro.IO.Time.TimeOverChecker m_Checker;
		
		public CloudWaitState() {
			this.m_Checker = new Ralbetro.IO.Time.TimeOverChecker(MAX_TIME);
		}
		
		public override void OnCreate(Callabex.Game.Map.Cloud.CloudObject inCloud, Callabex.Game.Map.Weather.WetherManager inWether) {
			// The weather is set to null before the base OnCreate runs.
			inCloud.SetWether(null);
			base.OnCreate(inCloud, inWether);
		}
		
		public override void Action(System.TimeSpan inTime, Callabex.Game.Map.Cloud.CloudObject inCloud, Callabex.Game.Map.Weather.WetherManager inWether) {
			// The checker belongs to this state instance, so each new wait state gets its own
			// fresh timer.
			if (m_Checker.Action(inTime)) {
				inCloud.SetCloudState(new CloudActionState());
			}
		}
	}
}
