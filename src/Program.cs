namespace dalrimex { static class Program { [System.STAThread] static void Main() { } } }
