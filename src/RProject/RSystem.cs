// The maker's framework (RProject): holds the outside services (ads, analytics, sign-in, Facebook).
namespace RProject
{
	public class RSystem : SingletonMono<RSystem>
	{
		public AdmobManager admobManager = new AdmobManager();
		public TrackingManager trackingManager = new TrackingManager();
		public GPRSManager gPRSManager = new GPRSManager();
		public FacebookManager facebookManager = new FacebookManager();
	}
}
