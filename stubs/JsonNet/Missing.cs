// Stand-in for the pieces of the Json.NET port that src/Newtonsoft names and the package does not
// hold: empty types, nothing calls a member.
namespace Newtonsoft.Json.Converters
{
	internal interface IXmlNode { }
}

namespace Newtonsoft.Json.ObservableSupport
{
	public class NotifyCollectionChangedEventArgs { }

	public class PropertyChangingEventArgs { }

	public class AddingNewEventArgs { }
}
