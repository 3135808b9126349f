/*
 * Adapts an execute delegate and a can-execute predicate to ICommand. CanExecute runs the
 * predicate on each call and raises CanExecuteChanged from within that call whenever the result
 * differs from the last cached one.
 */
using System;
using System.Windows.Input;

internal class DelegateCommand : ICommand
{
	private Func<object, bool> canExecute;
	private Action<object> executeAction;
	/// <summary>
	/// Starts false, so the first true result raises the event.
	/// </summary>
	private bool canExecuteCache;

	public DelegateCommand(Action<object> executeAction, Func<object, bool> canExecute)
	{
		this.executeAction = executeAction;
		this.canExecute = canExecute;
	}

	public bool CanExecute(object parameter)
	{
		bool newValue = this.canExecute(parameter);
		if (this.canExecuteCache != newValue)
		{
			this.canExecuteCache = newValue;
			var temp = this.CanExecuteChanged;
			if (temp != null)
			{
				temp(this, new EventArgs());
			}
		}
		return this.canExecuteCache;

	}

	public event EventHandler CanExecuteChanged;

	public void Execute(object parameter)
	{
		this.executeAction(parameter);
	}
}
