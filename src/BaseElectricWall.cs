/*
 * Electric wall hazard: Init builds one arc and two orbs as children, and the wall switches off
 * once hit by a projectile, touched by the player, or while the jet powerup is on. Awake must run
 * before Init, because the spawned objects are parented to the transform it caches. Subclasses
 * reshape the layout in InitOrbs and add per-frame work in CustomUpdate, and Disable is the shared
 * shutdown path.
 */
using UnityEngine;

public class BaseElectricWall : MonoBehaviour
{
		public bool IsActive = true;
		protected Transform myTransform;
		public ElectricArc[] arks;
		public LightningOrb[] orbs;
		public AudioSource MyAudioSource;
		protected Transform[] arkTransforms;
		protected Transform[] orbTransforms;
		protected bool IsDisabled;
		/// <summary>
		/// Limits the crash sound to once per wall, even if both trigger cases or several contacts
		/// fire.
		/// </summary>
		private bool DidPlayCrashSound;	
		private static AudioClip crashSound;
		/// <summary>
		/// These caches are static, so each resource is loaded on first use and shared by every
		/// wall.
		/// </summary>
		private static Object arkPrefab;
		private static Object arkOrangePrefab;
		private static Object orbPrefab = null;

		void Awake ()
		{
				myTransform = transform;
				if (crashSound == null) {
						crashSound = (AudioClip)Resources.Load ("ElectricCrash");
				}
		}

		public virtual void Init ()
		{
				InitOrbs ();
		}

		protected virtual void InitOrbs ()
		{
				// Fixed layout of one arc and two orbs, all at the wall's local origin; the arrays
				// are replaced, so any arks or orbs assigned before Init are dropped from them.
				orbTransforms = new Transform[2];	
				arkTransforms = new Transform[1];
				orbs = new LightningOrb[2];
				arks = new ElectricArc[1];

				arkTransforms [0] = NewElectricArc ();
				arkTransforms [0].parent = myTransform;
				arkTransforms [0].localPosition = Vector3.zero;
				arks [0] = arkTransforms [0].GetComponent<ElectricArc> ();
				arks [0].Init ();

				orbTransforms [0] = NewOrb ();
				orbTransforms [0].parent = myTransform;
				orbTransforms [0].localPosition = Vector3.zero;		
				orbs [0] = orbTransforms [0].GetComponent<LightningOrb> ();

				orbTransforms [1] = NewOrb ();
				orbTransforms [1].parent = myTransform;
				orbTransforms [1].localPosition = Vector3.zero;
				orbs [1] = orbTransforms [1].GetComponent<LightningOrb> ();
		}

		protected Transform NewElectricArc ()
		{
				if (arkPrefab == null) {
						arkPrefab = Resources.Load ("ElectricArc");
				}
				return ((GameObject)Object.Instantiate (arkPrefab)).transform;
		}

		protected Transform NewElectricArcOrange ()
		{
				if (arkOrangePrefab == null) {
						arkOrangePrefab = Resources.Load ("ElectricArcOrange");
				}
				return ((GameObject)Object.Instantiate (arkOrangePrefab)).transform;
		}

		protected Transform NewOrb ()
		{
				if (orbPrefab == null) {
						orbPrefab = Resources.Load ("LightningOrb");
				}
				return ((GameObject)Object.Instantiate (orbPrefab)).transform;
		}

		void Update ()
		{
				// IsDisabled keeps the jet check from calling Disable again every frame.
				if (GameContext.Current.PowerupJet && !IsDisabled) {
						Disable ();
				}
				CustomUpdate ();
		}

		protected virtual void CustomUpdate ()
		{
		}

		public virtual void Disable ()
		{
				IsActive = false;
				IsDisabled = true;
				foreach (var arc in arks) {
						arc.IsActive = false;
				}
				foreach (var orb in orbs) {
						orb.SetState (false);	
				}
				if (MyAudioSource != null) {
						MyAudioSource.Pause ();
				}
		}

		void OnTriggerEnter (Collider other)
		{
				if (IsActive && other.gameObject.tag.Equals ("Projectile")) {
						PlayCrashSound ();
						Destroy (other.gameObject);
						foreach (var orb in orbs) {
								orb.ShortCircuit ();
						}
						Disable ();
				}
				// If the projectile branch ran, Disable has already cleared IsActive, so one
				// contact never takes both paths.
				if (IsActive && other.gameObject.tag.Equals ("Player")) {
						PlayCrashSound ();
						// Passes the runtime type name, so a subclass reports its own name rather
						// than BaseElectricWall.
						GameContext.Current.Bike.KillMe (this.GetType ().ToString ());
						foreach (var orb in orbs) {
								orb.ShortCircuit ();
						}
						Disable ();
				}
		}

		private void PlayCrashSound ()
		{
				if (!DidPlayCrashSound) {
						DidPlayCrashSound = true;
						AudioManager.PlayClip (crashSound, Vector3.zero, 0.5f);
				}
		}
}
