/*
 * Checks that the shared FilesOpinionMapper instance maps French review sentences to the expected
 * MovieOpinionEnum value. The cases include a sentence with no opinion word, which is expected to
 * give None, and a sentence with parentheses around a word.
 */
using Common.FilesMapper;
using Common.SharedObject.Critics;
using Xunit;

namespace Common.Tests
{
    public class OpinionTests
    {
        [Theory]
        [InlineData("Un vrai Chef-d'œuvre du cinéma", MovieOpinionEnum.Excellent)]
        [InlineData("C'est plutôt bon dans l'ensemble", MovieOpinionEnum.JustGood)]
        [InlineData("Un film ennuyeux", MovieOpinionEnum.Bad)]
        [InlineData("Un film sorti mardi", MovieOpinionEnum.None)]
        [InlineData("Un navet (vraiment) à éviter", MovieOpinionEnum.Bad)]
        public void SentenceOpinionComesFromTheExpressionFiles(string sentence, MovieOpinionEnum opinion)
        {
            Assert.Equal(opinion, FilesOpinionMapper.Instance.GetOpinion(sentence));
        }
    }
}
