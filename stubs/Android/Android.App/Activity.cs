// Stand-in for Mono.Android's Android.App.Activity: an Android activity. This stand-in holds the
// device's one task. An intent started through Context.StartActivity names its activity or is
// resolved against the app's [Activity] and [IntentFilter] attributes; the activity on top pauses
// and the new one is created, started and resumed. An intent for the activity on top whose launch
// mode or flags say single top goes to that activity's OnNewIntent instead. An activity that
// finishes is destroyed and the one under it resumes. It receives the answer to a permission
// request that names it. The launcher's intent (new task) for the task's root activity brings the
// task to the front as it is. Another app's activity (the browser, ...) comes in front of the task,
// whose top activity pauses and stops; the back key returns from it. The back key goes to what is in
// front: that other app, or the task's resumed activity (OnBackPressed); the home screen ignores it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
	[Register ("android/app/Activity", DoNotGenerateAcw = true)]
	public class Activity : ContextWrapper
	{
		static readonly List<Activity> task = new List<Activity> ();
		static bool other_app_in_front;
		static Activity? returns_to;

		Window? window;

		public Activity ()
		{
		}

		protected Activity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public virtual Intent? Intent { get; set; }

		public Application? Application => Application.Context as Application;

		public virtual Window Window => window ??= new Window.PhoneWindow (this);

		public virtual ScreenOrientation RequestedOrientation { get; set; }

		public bool IsFinishing { get; private set; }

		internal string State { get; private set; } = "INITIALIZED";

		public virtual void OnRequestPermissionsResult (int requestCode, string [] permissions, Permission [] grantResults)
		{
		}

		public virtual void SetTheme (int resid)
		{
		}

		public virtual View? FindViewById (int id)
		{
			return Window.FindViewById (id);
		}

		/// <summary>
		/// The task goes behind the home screen: its top activity pauses and stops. Starting an
		/// activity again brings the task back.
		/// </summary>
		public virtual bool MoveTaskToBack (bool nonRoot)
		{
			var top = task.LastOrDefault ();
			if (top == null || top.State == "CREATED")
				return false;
			top.Pause ();
			top.Stop ();
			return true;
		}

		public virtual void Finish ()
		{
			IsFinishing = true;
			if (State == "RESUMED" || State == "STARTED")
				Remove (this);
		}

		public virtual void OnBackPressed ()
		{
			Finish ();
		}

		protected virtual void OnCreate (Bundle? savedInstanceState)
		{
		}

		public virtual void OnCreate (Bundle? savedInstanceState, PersistableBundle? persistentState)
		{
			OnCreate (savedInstanceState);
		}

		protected virtual void OnStart ()
		{
		}

		protected virtual void OnRestart ()
		{
		}

		protected virtual void OnResume ()
		{
		}

		protected virtual void OnPostResume ()
		{
		}

		protected virtual void OnPause ()
		{
		}

		protected virtual void OnStop ()
		{
		}

		protected virtual void OnDestroy ()
		{
		}

		protected virtual void OnNewIntent (Intent? intent)
		{
		}

		/// <summary>
		/// Starts the activity the intent names or resolves to, as Android's activity manager does;
		/// false when no activity of the app takes the intent.
		/// </summary>
		internal static bool Start (Intent intent)
		{
			var type = intent.ActivityType ?? Resolve (intent);
			if (type == null)
				return false;
			var top = task.LastOrDefault ();
			other_app_in_front = false;
			returns_to = null;
			if (top != null && top.State == "CREATED")
				top.ComeBack ();
			if (top != null && (intent.Flags & ActivityFlags.NewTask) != 0 && task [0].GetType () == type)
				return true;
			var launchMode = type.GetCustomAttribute<ActivityAttribute> ()?.LaunchMode;
			if (top != null && top.GetType () == type && (launchMode == LaunchMode.SingleTop || (intent.Flags & ActivityFlags.SingleTop) != 0)) {
				top.Pause ();
				top.OnNewIntent (intent);
				top.Resume ();
				return true;
			}
			var activity = (Activity) Activator.CreateInstance (type)!;
			activity.Intent = intent;
			activity.AttachBaseContext (Application.Context);
			top?.Pause ();
			task.Add (activity);
			activity.State = "CREATED";
			activity.OnCreate (null);
			if (activity.IsFinishing) {
				Remove (activity);
				return true;
			}
			activity.OnStart ();
			activity.Resume ();
			return true;
		}

		/// <summary>
		/// Another app's activity, which no activity of this app takes, comes in front: the task's top
		/// activity pauses and stops until the back key returns from that app.
		/// </summary>
		internal static void StartOtherApp ()
		{
			var top = task.LastOrDefault ();
			if (!other_app_in_front)
				returns_to = top?.State == "RESUMED" ? top : null;
			other_app_in_front = true;
			top?.Pause ();
			top?.Stop ();
		}

		/// <summary>
		/// The back key on what is in front: another app is left for the activity it came over (or
		/// the home screen); the app's resumed activity handles it.
		/// </summary>
		internal static void BackKey ()
		{
			var top = task.LastOrDefault ();
			if (other_app_in_front) {
				other_app_in_front = false;
				if (returns_to == top && top?.State == "CREATED")
					top.ComeBack ();
				returns_to = null;
			} else if (top?.State == "RESUMED") {
				top.OnBackPressed ();
			}
		}

		static Type? Resolve (Intent intent)
		{
			var activities = Application.Context.GetType ().Assembly.GetTypes ().Where (t => typeof (Activity).IsAssignableFrom (t));
			if (intent.Action == Intent.ActionMain && intent.HasCategory (Intent.CategoryLauncher))
				return activities.FirstOrDefault (t => t.GetCustomAttribute<ActivityAttribute> ()?.MainLauncher == true);
			return activities.FirstOrDefault (t => t.GetCustomAttributes<IntentFilterAttribute> ().Any (filter => filter.Matches (intent)));
		}

		static void Remove (Activity activity)
		{
			var wasTop = task.LastOrDefault () == activity;
			if (activity.State == "RESUMED")
				activity.Pause ();
			activity.OnStop ();
			activity.OnDestroy ();
			activity.State = "DESTROYED";
			task.Remove (activity);
			if (wasTop && task.LastOrDefault () is Activity under && under.State == "STARTED") {
				under.Resume ();
			}
		}

		void Resume ()
		{
			State = "RESUMED";
			OnResume ();
			OnPostResume ();
		}

		void Pause ()
		{
			if (State != "RESUMED")
				return;
			State = "STARTED";
			OnPause ();
		}

		void Stop ()
		{
			if (State != "STARTED")
				return;
			State = "CREATED";
			OnStop ();
		}

		void ComeBack ()
		{
			OnRestart ();
			State = "STARTED";
			OnStart ();
			Resume ();
		}
	}
}
