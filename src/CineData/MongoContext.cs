/*
 * Gives one process-wide access point to the cinebot MongoDB database and hands out one collection
 * factory per collection. The constructor builds the client and the database handle. Each factory
 * property passes that same Db and a fixed collection name to its factory, builds the factory on
 * first use and caches it in its field. The context itself is also created on first use and then
 * reused.
 */
using Common.CineData.CollectionFactory;
using Common.Data.CollectionFactory;
using Common.Data.CollectionFactory.Questions;
using MongoDB.Driver;

namespace Common.CineData
{
    public class MongoContext
    {
        /// <summary>
        /// Cached context that Instance returns.
        /// </summary>
        private static MongoContext _instance;
        private CategoryResumCollectionFactory _categoryResumFactory;

        private SeriesCollectionFactory _seriesFactory;

        private CinemaCollectionFactory _cinemaFactory;

        private PersonCollectionFactory _personFactory;
        private UserConversationsCollectionFactory _userConversationFactory;

        private MongoDatabaseBase Db { get; set; }
        private CommentatorCollectionFactory _commentatorCollectionFactory;
        private ContributionMoviesProviderCollectionFactory _contributionMoviesProviderCollectionFactory;
        private QuestionsCollectionFactory _questionTagMoviesCollectionFactory;
        private TrailerCollectionFactory _trailerCollectionFactory;
        private NewsCollectionFactory _newsCollectionFactory;
        private MoviesToSuggestCollectionFactory _moviesToSuggest;
        private ProjectedMovieCollectionFactory _projectedMovies;
        private ProjectingRoomCollection _projectionRoom;

        /// <summary>
        /// Connects to a MongoDB server on localhost port 27017 with credentials for the cinebot
        /// database, and keeps the database handle in Db.
        /// </summary>
        private MongoContext(string name)
        {
            var mongoClient = new MongoClient(new MongoClientSettings()
            {
                Credentials = new[]
                {MongoCredential.CreateCredential("cinebot", "<username>", "<password>")},
                Server = new MongoServerAddress("localhost", 27017)
            });
            // The factories take a MongoDatabaseBase, so the database returned by the driver is
            // cast to that type.
            Db = mongoClient.GetDatabase("cinebot") as MongoDatabaseBase;
        }

        /// <summary>
        /// The first access runs the constructor, and every later access returns the same object.
        /// </summary>
        public static MongoContext Instance => _instance ?? (_instance = new MongoContext(null));

        /// <summary>
        /// Each property below follows this shape: the first call builds the factory over the
        /// shared Db and the named collection, and later calls return the cached factory.
        /// </summary>
        public CategoryResumCollectionFactory CategoryResumFactory => _categoryResumFactory ??
                                                                      (_categoryResumFactory =
                                                                          new CategoryResumCollectionFactory(Db,
                                                                              "CategoriesResum"));

        public SeriesCollectionFactory SeriesFactory
            => _seriesFactory ?? (_seriesFactory = new SeriesCollectionFactory(Db, "Series"));

        public CinemaCollectionFactory CinemaFactory
            => _cinemaFactory ?? (_cinemaFactory = new CinemaCollectionFactory(Db, "Cinema"));

        public PersonCollectionFactory PersonFactory
            => _personFactory ?? (_personFactory = new PersonCollectionFactory(Db, "Person"));

        public UserConversationsCollectionFactory UserConversationFactory
            => _userConversationFactory ?? (_userConversationFactory = new UserConversationsCollectionFactory(Db,
                   "UserConversations"));

        public CommentatorCollectionFactory CommentatorCollectionFactory
            => _commentatorCollectionFactory ?? (_commentatorCollectionFactory = new CommentatorCollectionFactory(Db,
                   "Commentators"));

        public ContributionMoviesProviderCollectionFactory ContributionMoviesProviderCollectionFactory
            => _contributionMoviesProviderCollectionFactory ??
               (_contributionMoviesProviderCollectionFactory =
                   new ContributionMoviesProviderCollectionFactory(Db, "ContributionMoviesProvider"));

        /// <summary>
        /// The property name differs from the collection it uses, which is QuestionOnTagMovies.
        /// </summary>
        public QuestionsCollectionFactory QuestionTagMoviesCollectionFactory
            => _questionTagMoviesCollectionFactory ??
               (_questionTagMoviesCollectionFactory =
                   new QuestionsCollectionFactory(Db, "QuestionOnTagMovies"));

        public TrailerCollectionFactory TrailerCollectionFactory
            => _trailerCollectionFactory ??
               (_trailerCollectionFactory = new TrailerCollectionFactory(Db, "Trailers"));

        public NewsCollectionFactory NewsCollectionFactory
            => _newsCollectionFactory ??
               (_newsCollectionFactory = new NewsCollectionFactory(Db, "News"));

        public MoviesToSuggestCollectionFactory MoviesToSuggest
            => _moviesToSuggest ?? (_moviesToSuggest =
                   new MoviesToSuggestCollectionFactory(Db, "MoviesToSuggest"));

        public ProjectedMovieCollectionFactory ProjectedMovies
            => _projectedMovies ?? (_projectedMovies = new ProjectedMovieCollectionFactory(Db, "ProjectedMovies"));

        /// <summary>
        /// This factory is of type ProjectingRoomCollection and is bound to the ProjectionRooms
        /// collection.
        /// </summary>
        public ProjectingRoomCollection ProjectionRoom => _projectionRoom ?? (_projectionRoom = new ProjectingRoomCollection(Db, "ProjectionRooms"));
    }
}
