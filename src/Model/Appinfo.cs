/*
 * Plain data holder with two Service strings, three Db strings and a Product choice, each read and
 * written freely through properties.
 */
namespace ImprtIShop4.Model
{
    public class Appinfo
    {
        /// <summary>
        /// These fields start as null, and the setters store any value given, including null or
        /// empty strings, without checks.
        /// </summary>
        private string _serviceName;
        private string _servicePoint;
        private string _dbName;
        private string _dbPwd;
        private string _dbUser;
        public string ServiceName
        {
            get { return _serviceName; }
            set { _serviceName = value; }
        }

        public string ServicePoint
        {
            get { return _servicePoint; }
            set { _servicePoint = value; }
        }

        public string DbName
        {
            get { return _dbName; }
            set { _dbName = value; }
        }

        public string DbPwd
        {
            get { return _dbPwd; }
            set { _dbPwd = value; }
        }

        public string DbUser
        {
            get { return _dbUser; }
            set { _dbUser = value; }
        }

        /// <summary>
        /// An unassigned value defaults to eShop5, the member equal to zero.
        /// </summary>
        public Product Product { get; set; }
    }
}
