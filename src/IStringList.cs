using System.Collections.Generic;

public interface IStringList
{
    List<string> GetStringList();
}
