// Plain stand-in of the InControl input library: only the types that src/InControl names; nothing calls them.
namespace InControl;

public class BindingSource { }

public class BindingListenOptions { }

public class InputDevice { }
