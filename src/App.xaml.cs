using System.Windows;

namespace CALROZA
{
    public partial class App : Application
    {
    }
}
