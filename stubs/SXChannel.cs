// Stand-in for the maker's channel plug-in: the link interface a channel calls with its info.
namespace SXChannel
{
    public interface IChannelLink
    {
        void ChannelLink(object obj);
    }
}
