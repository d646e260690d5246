# The environment every script of the Workbench runs first (script runner, command sets, automatic tests).
# The program sets these variables before it runs:
#   Connection      the hoist connection (Workbench.Core.Communication.GHxConnectionManager)
#   MessageFactory  the message factory (Valtabex.Message.CommunicationWrapper.GHxMessageFactory)
#   TestMgr         the test controller (automatic tests only)


def send(name, destination="Master_MS1", *args):
    """Sends the message of that name (a key of MessageFactory.MessageTypes, e.g. "MESS_GETHOISTSERIAL") to the board
    (a DestinationAddress name) and returns the hoist's response (an EmptyMessage when none came)."""
    return Connection.SendMessage(MessageFactory.CreateMessage(name, destination, *args))
