/*
 * Task base for the title screen that binds the generic TaskObject to TitleTaskObject and
 * TitleDevice. Its constructors pass the priority and an optional runnable straight through.
 */
using Callabex.Title;
namespace Ralbetro.Designe.Task
{
	public class TitleTaskObject : TaskObject< TitleTaskObject, TitleDevice >
	{
		public TitleTaskObject() : base() {}
		public TitleTaskObject( int inPriority, IRunable< TitleDevice > inRun ) : base( inPriority, inRun ) {}
		public TitleTaskObject( int inPriority ) : base( inPriority ) {}
	}
}
