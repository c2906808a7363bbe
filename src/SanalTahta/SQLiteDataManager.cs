namespace SanalTahta
{
    class SQLiteDataManager
    {

        public SQLiteDataManager()
        {



        }
                                    
    }
}
