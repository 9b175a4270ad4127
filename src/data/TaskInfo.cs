using System;

namespace data
{
	/// <summary>The task kinds of a management plan (ManagePlan.task_).</summary>
	public class TaskInfo
	{
		public const int TYPE_HIRE = 0;
		public const int TYPE_REFORM = 2;
		public const int TYPE_OPEN = 3;
		/// <summary>Moving a store to another site; its site price is halved.</summary>
		public const int TYPE_EXTEND = 4;
		public const int TYPE_ADVERTISE = 8;
		public const int TYPE_PURCHASE = 11;
		public const int TYPE_FRANCHISE = 12;
	}
}
