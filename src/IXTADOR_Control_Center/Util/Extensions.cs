using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading.Tasks;

namespace ElriRo.Util
{
	public static class Extensions
	{
		/// <summary>
		/// Returns the number of flags set in the enum value.
		/// </summary>
		public static int FlagCount(this Enum value)
		{
			var bits = Convert.ToUInt64(value);
			var count = 0;
			while (bits != 0)
			{
				bits &= bits - 1;
				count++;
			}

			return count;
		}

		public static void Raise<T1, T2, T3, T4, T5>(this Action<T1, T2, T3, T4, T5> action, T1 arg1, T2 arg2, T3 arg3, T4 arg4, T5 arg5)
		{
			Raise(action, new object[] { arg1, arg2, arg3, arg4, arg5 });
		}

		public static void Raise<T>(this Action<T> action, T arg)
		{
			Raise(action, new object[] { arg });
		}

		/// <summary>
		/// Calls every handler, on the handler's own thread when its target is a control that needs Invoke.
		/// </summary>
		private static void Raise(Delegate action, object[] args)
		{
			foreach (var handler in action.GetInvocationList())
			{
				if (handler.Target is ISynchronizeInvoke target && target.InvokeRequired)
				{
					target.Invoke(handler, args);
				}
				else
				{
					handler.DynamicInvoke(args);
				}
			}
		}

		/// <summary>
		/// Waits asynchronously for the process to exit.
		/// </summary>
		public static Task WaitForExitAsync(this Process process)
		{
			var exited = new TaskCompletionSource<bool>();
			process.EnableRaisingEvents = true;
			process.Exited += (sender, e) => exited.TrySetResult(true);
			if (process.HasExited)
			{
				exited.TrySetResult(true);
			}

			return exited.Task;
		}
	}
}
