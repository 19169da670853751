/*
 * A single hook that sends one named analytics event with its parameters.
 */
using System.Collections.Generic;

public interface IAnalysisAdapter
{
    void CustomEvent(string eventID, Dictionary<string, object> parameters);
}
